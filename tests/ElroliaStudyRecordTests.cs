/*
 * Checks PmsRecordFetch, PmsRecordSave and PmsKitActivationRepo on the World data. It covers
 * lookups, randomization counts and column updates, visit order after a cancelled visit, kit
 * creation, activation and allocation, and the stock check. The kit test uses a fresh workspace,
 * so its kits are the only ones it sees.
 */
using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;
using BusinessOperation.Repository;

namespace Tests
{
    [Collection("db")]
    public class ElroliaStudyRecordTests
    {
        private readonly World world = World.Instance.Value;
        private readonly PmsRecordFetch fetch = new PmsRecordFetch();
        private readonly PmsRecordSave save = new PmsRecordSave();

        [Theory]
        [InlineData("RandomizationDetailData Proc_GetCodeUnblindData Proc_GetNextVisitName Proc_GetPreviousVisitData Proc_AuditTrailOfSubject GetScreeningAuditTrail")]
        [InlineData("AllParentProject PrincipalInvestigator PrincipalInvestigatorWorkSpaceMst View_ProjectManager")]
        [InlineData("CheckOldPassword", "iUserId", "PI", "old")]
        [InlineData("Proc_GetKitTypeWithouMapping GetKitTypeNumber GetVisitMappingProjectWise GetKitDispensingDtlVisitWise")]
        [InlineData("Proc_GetStudyProductDesignMst Proc_GetTreatmentTypeMappingAuditTrail GetStudyProductViewUserTypeCode")]
        [InlineData("Proc_GetKitCreationHOandSiteWiseStock Proc_GetSiteWiseQtyForKit Proc_GetProductTypeforKitCreationOther Proc_GetProductLabelStock Proc_GetAvailableKitNo")]
        [InlineData("Proc_GetGenrateIPLabelMatrix Proc_GetQuantityForGenerateIPLabel Proc_StudyProductLabelStockHoAndSite Proc_GetAvailableProductLabelNo Proc_GetDataForLabelPrint")]
        public void StudyRecordsAreFound(string methods, params object[] args)
        {
            world.Finds(typeof(PmsRecordFetch), methods, args);
        }

        [Fact]
        public void RandomizationIsCountedAndTypedAndTheTableStructureIsBlank()
        {
            // The count comes back as a long, 1 for the seeded data.
            Assert.Equal(1L, fetch.Proc_GetDoubleBlindedCOUNT(world.Dto<IMPDispensePlanDTO>()).Rows[0][0]);
            var update = world.Dto<UpdateRandomizationDetails>();
            // The first column of the first randomization row is its number. The update then sets
            // product type 9 on it, which the returned table must show.
            update.nRandomizationNo = (int)fetch.RandomizationDetailData(world.Dto<GeneralDTO>()).Rows[0][0];
            update.nProductTypeID = 9;
            Assert.Equal(9, save.Update_RandomizationDetailProductType(new List<UpdateRandomizationDetails> { update }).Tables[0].Rows[0]["nProductTypeID"]);
            // Column names and values pair up in order, and the where text limits the update to
            // this randomization row.
            var table = new ExecuteDataTable { vTableName = "Randomization", vColumnNames = "vTreatment,iModifyBy", vColumnValues = new object[] { "Placebo", 7 }, vWhereCondition = "vTreatment <> 'R;9' AND nRandomizationNo = " + update.nRandomizationNo };
            Assert.Equal("Placebo", save.Update_ParticularColumnsInTable(table).Tables[0].Rows[0]["vTreatment"]);
            var blank = fetch.Get_BlankTableStructure(table).Tables[0];
            // The blank structure has the table's columns and no rows.
            Assert.True(blank.Rows.Count == 0 && blank.Columns.Contains("vTreatment"));
            Assert.True(World.Found(save.Proc_GetParentStudy(world.Dto<PmsStudyMasterDTO>())));
        }

        [Fact]
        public void ACancelledVisitIsNotThePreviousVisit()
        {
            var subject = world.Dto<PMSRandomizationDTO>();
            subject.nSubjectVisitNo = (int)fetch.Proc_GetPreviousVisitData(subject).Rows[0]["nSubjectVisitNo"];
            subject.vSubjectNo = "S2";
            // Copies the found visit for subject S2, with the same study and visit number.
            DbHelper.Execute("INSERT INTO SubjectVisit (vWorkSpaceID, vSubjectNo, iVisitNo) SELECT vWorkSpaceID, 'S2', iVisitNo FROM SubjectVisit WHERE nSubjectVisitNo = $1", subject.nSubjectVisitNo);
            subject.nSubjectVisitNo = (int)fetch.Proc_GetPreviousVisitData(subject).Rows[0]["nSubjectVisitNo"];
            // With visit 1 recorded for S2, the next visit is 2. Once it is cancelled there is no
            // previous visit, and the next is 1 again.
            Assert.Equal(2, fetch.Proc_GetNextVisitName(subject).Rows[0]["iVisitNo"]);
            fetch.Proc_CancelPatientVisit(subject);
            Assert.Empty(fetch.Proc_GetPreviousVisitData(subject).Rows);
            Assert.Equal(1, fetch.Proc_GetNextVisitName(subject).Rows[0]["iVisitNo"]);
        }

        [Fact]
        public void CreatedKitsAwaitActivationAndAnAllocatedOrInactiveKitIsNotAvailable()
        {
            var kit = world.Dto<StudyProductKitCreationDTO>();
            kit.vWorkSpaceID = Database.Key();
            // The same DTO twice makes two kits, both inactive until activated; none is available
            // before activation.
            save.Save_StudyProductKitCreationDtl(new List<StudyProductKitCreationDTO> { kit, kit });
            var activation = new PmsKitActivationRepo();
            var kits = Database.Column(activation.GetInActiveKitDtl(kit.nProductNo, kit.vWorkSpaceID), "nKitNo");
            var available = new AvailableKitDTO { vWorkSpaceID = kit.vWorkSpaceID, nKitTypeNo = kit.nKitTypeNo, nSiteNo = kit.nSiteNo };
            Assert.Empty(fetch.Proc_GetAvailableKitNo(available).Rows);
            foreach (int kitNo in kits) activation.Update_KitActivation(new BusinessDTO.PmsKitActivationDTO { nKitNo = kitNo });
            Assert.Empty(activation.GetInActiveKitDtl(kit.nProductNo, kit.vWorkSpaceID).Rows);
            kit.nKitNo = (int)kits[0];
            save.Save_InsertKitAllocation(kit);
            // Allocating the same kit again finds nothing, and only the other kit stays available.
            Assert.False(World.Found(save.Save_InsertKitAllocation(kit)));
            Assert.Equal(new[] { kits[1] }, Database.Column(fetch.Proc_GetAvailableKitNo(available), "nKitNo"));
        }

        [Fact]
        public void StockCheckSaysYesUpToTheStockAndKitsFollowTheReceipt()
        {
            var receipt = world.Dto<PmsStudyProductReceiptDTO>();
            receipt.nQty = world.Stock();
            // Asking for exactly the stock gives 'Y'; asking for one more gives 'N'.
            Assert.Equal("Y", fetch.CheckAvailableStock(receipt));
            receipt.nQty++;
            Assert.Equal("N", fetch.CheckAvailableStock(receipt));
            // Adding kit data after the goods receipt returns '10'.
            Assert.Equal("10", save.Insert_ProductKitDataAfterGRN(receipt));
        }
    }
}
