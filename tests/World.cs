using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;
using BusinessOperation_LCS.Repository;
using EmailSetupDTO = BusinessDTO_LCS.EmailSetupDTO;
using PmsProductBatchDTO = BusinessDTO_LCS.PmsProductBatchDTO;
using PmsStudyProductDTO = BusinessDTO_LCS.PmsStudyProductDTO;
using PmsUnUsedIMPDTO = BusinessDTO_LCS.PmsUnUsedIMPDTO;
using System.Collections;

namespace Tests
{
    /// <summary>
    /// One study with its product, batch, stores, stock, kits, labels and subject, made once for the
    /// run; DTOs and arguments for the facades are filled from its values by property name.
    /// </summary>
    public class World
    {
        public static readonly Lazy<World> Instance = new Lazy<World>(() => new World());
        public readonly string ws = Database.Key();
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        private World()
        {
            Values["vWorkSpaceID"] = ws;
            Values["parent"] = ws + "P";
            Values["vSubjectNo"] = "S1";
            Values["vKitNo"] = "K1";
            Values["vRandomizationCode"] = "R1";
            Values["vTreatment"] = "Active";
            Values["vTransportMode"] = "Air";
            Values["nSiteNo"] = 1;
            Values["nQty"] = 1m;
            Values["vLabelNo"] = "L1";
            Values["cVerifiedFlag"] = "N";
            Values["cActiveFlag"] = "Y";
            Values["vTransactionType"] = "Receipt";
            Values["vUserTypeCode"] = "PI";
            Values["vOperation"] = "Receipt";
            Values["dFromDate"] = DateTime.Today.AddDays(-1);
            Values["dToDate"] = DateTime.Today.AddDays(1);
            Values["user"] = DbHelper.Scalar("INSERT INTO UserMst (vUserName, vPassword, vUserTypeCode) VALUES ($1, 'new', 'PI') RETURNING iUserId::text", ws);
            DbHelper.Execute("INSERT INTO PasswordHistory VALUES ($1::int, 'old')", Values["user"]);
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID, vProjectNo) VALUES ($1 || 'P', $1 || 'P')", ws);
            DbHelper.Execute("INSERT INTO StudyMst VALUES ($1, $1, 'Blinded', $1 || 'P', $2::int, $2::int)", ws, Values["user"]);
            Values["nProductTypeID"] = DbHelper.Scalar("INSERT INTO ProductTypeMst (vProductType) VALUES ('Kit') RETURNING nProductTypeID");
            Values["nUnitofStockID"] = DbHelper.Scalar("INSERT INTO UnitOfStockMst (vUnitofStock) VALUES ('Vial') RETURNING nUnitofStockID");
            Values["vProductName"] = "Drug X";
            Values["nProductNo"] = int.Parse(new PmsStudyProductRepo().InsertPmsStudyProductData(Dto<PmsStudyProductDTO>()));
            Values["vBatchLotNo"] = "B-1";
            Values["dExpiryDate"] = new DateTime(2027, 6, 30);
            Values["nBatchNo"] = int.Parse(new PmsProductBatchMasterRepo().InsertPMSDataProductbatch(Dto<PmsProductBatchDTO>()));
            Values["nFromStorageLocationNo"] = Values["nStorageLocationNo"] = DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName) VALUES ('Store A') RETURNING nStorageLocationNo");
            Values["nStorageTypeNo"] = DbHelper.Scalar("INSERT INTO StorageTypeMst (cFreezerFlag) VALUES ('Y') RETURNING nStorageTypeNo");
            Values["nToStorageLocationNo"] = DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName, nStorageTypeNo) VALUES ('Store B', $1) RETURNING nStorageLocationNo", Values["nStorageTypeNo"]);
            new PmsStorageAreaRepo().InsertEditStorageArearepo(new PmsStorageAreaDTO { nStorageLocationNo = (int)Values["nStorageLocationNo"], cActiveFlag = "Y" });
            new PmsStockReceiptReportMasterRepo().InsertEmailSetup(new EmailSetupDTO { vWorkSpaceID = ws, vOperation = "Receipt", iUserId = int.Parse((string)Values["user"]) });
            new PmsSponserMasterRepo().InsertDataClientMaster(new PmsSponserMasterDTO());
            DbHelper.Execute("INSERT INTO DocTypeMst (vDocType) VALUES ('Invoice')");

            Values["nTransactionNo"] = Move("Receipt", 0, (int)Values["nFromStorageLocationNo"], 10);
            Move("QA release", (int)Values["nFromStorageLocationNo"], (int)Values["nToStorageLocationNo"], 4);
            foreach (string type in new[] { "Transfer", "Dispatch", "Archive" })
            {
                Move(type, (int)Values["nFromStorageLocationNo"], (int)Values["nToStorageLocationNo"], 0);
            }
            new PmsUnUsedIMPRepo().InsertPMSUnsedIMPRepo(Dto<PmsUnUsedIMPDTO>());

            PmsRecordSave save = new PmsRecordSave();
            DataTable list = new DataTable { Columns = { "vWorkSpaceID", "vRandomizationCode", "vTreatment", "cBlindedFlag" } };
            list.Rows.Add(ws, "R1", "Active", "Y");
            save.Save_RandomizationDetail(new DataSet { Tables = { list } });
            List<KiTypeDTO> kitTypes = save.Save_KitType(new List<KiTypeDTO> { Dto<KiTypeDTO>(), Dto<KiTypeDTO>() });
            Values["nKitTypeNo"] = kitTypes[0].nKitTypeNo;
            save.Save_StudyProductKitTypeMapping(new List<DTOKitTypeMapping> { Dto<DTOKitTypeMapping>() });
            StudyProductKitCreationDTO visit1 = Dto<StudyProductKitCreationDTO>(), visit2 = Dto<StudyProductKitCreationDTO>();
            visit1.iVisitNo = 1;
            visit2.iVisitNo = 2;
            save.Save_StudyProductKitDispensingDtl(new List<StudyProductKitCreationDTO> { visit1, visit2 });
            save.Save_StudyProductKitCreationDtl(new List<StudyProductKitCreationDTO> { visit1, visit1 });
            foreach (object kit in Database.Column(DbHelper.Table("UPDATE StudyProductKitMst SET cActiveFlag = 'Y' WHERE vWorkSpaceID = $1 RETURNING nKitNo", ws), "nKitNo"))
            {
                visit1.nKitNo = (int)kit;
            }
            save.Save_InsertKitAllocation(visit1);
            Values["nSubjectNo"] = save.Save_SubjectMaster(Screening()).Rows[0]["nSubjectNo"];
            Values["nMappingNo"] = save.Save_TreatmentTypeMapping(new List<TreatmentTypeMappingDTO> { Dto<TreatmentTypeMappingDTO>() }).Tables[0].Rows[0]["nMappingNo"];
            save.Save_StudyProductDesign(new List<StudyProductDesignDTO> { Dto<StudyProductDesignDTO>() });
            save.Save_StudyProductViewUserTypeDtl(new StudyProductViewUserTypeDTO { vTableName = ws, vUserTypeCode = new[] { "PI" } });
            save.Save_DosingDetail(new List<IMPDispensePlanDTO> { Dto<IMPDispensePlanDTO>() });
            DTOStudyProductLabel atSite = Dto<DTOStudyProductLabel>();
            save.Save_StudyProductLabelCreationDtl(new List<DTOStudyProductLabel> { atSite, new DTOStudyProductLabel { vWorkSpaceID = ws, nProductNo = atSite.nProductNo, nBatchNo = atSite.nBatchNo } });
        }

        /// <summary>A transaction of the world's batch moving qty between locations (0: none), with its transport detail.</summary>
        public int Move(string type, int from, int to, decimal qty, string workspace = null)
        {
            PmsProductReceiptMasterRepo receipts = new PmsProductReceiptMasterRepo();
            PmsStudyProductReceiptDTO receipt = Dto<PmsStudyProductReceiptDTO>();
            receipt.vWorkSpaceID = workspace ?? ws;
            receipt.vTransactionType = type;
            receipt.nFromStorageLocationNo = from;
            receipt.nToStorageLocationNo = to;
            receipt.nQty = qty;
            receipt.nTransactionNo = int.Parse(receipts.InsertPmsProductReceiptHeaderMaster(receipt));
            receipts.InsertProductTransactionDtlRepo(receipt);
            receipts.InsertPmsProductReceiptDetailsMaster(receipt);
            return receipt.nTransactionNo;
        }

        /// <summary>The stock of the world's batch at the from-location, from the stock report.</summary>
        public decimal Stock()
        {
            return (decimal)new PmsStockReportMasterRepo().GetStockReportDetailRepo(Dto<PmsStockReportDTO>()).Rows[0]["nQty"];
        }

        private PMSRandomizationDTO Screening()
        {
            PMSRandomizationDTO subject = Dto<PMSRandomizationDTO>();
            subject.vStatus = "Screening";
            return subject;
        }

        /// <summary>A DTO whose properties named like a value of the world hold that value.</summary>
        public T Dto<T>()
        {
            return (T)Dto(typeof(T));
        }

        private object Dto(Type type)
        {
            object dto = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties())
            {
                if (Values.TryGetValue(property.Name, out object value) && property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(dto, value);
                }
            }
            return dto;
        }

        /// <summary>
        /// Calls the facade method with the given arguments (a name of a world value stands for that
        /// value); the rest are the workspace for a string, else a DTO of the world.
        /// </summary>
        public object Call(Type facade, string method, params object[] args)
        {
            var info = facade.GetMethod(method);
            return info.Invoke(Activator.CreateInstance(facade), info.GetParameters().Select((parameter, i) => i >= args.Length
                ? (parameter.ParameterType == typeof(string) ? ws : Dto(parameter.ParameterType))
                : Convert.ChangeType(args[i] is string name && Values.ContainsKey(name) ? Values[name] : args[i], parameter.ParameterType)).ToArray());
        }

        /// <summary>Asserts that each of the facade's methods (separated by spaces) finds something with these arguments.</summary>
        public void Finds(Type facade, string methods, params object[] args)
        {
            foreach (string method in methods.Split(' '))
            {
                Assert.True(Found(Call(facade, method, args)), method);
            }
        }

        /// <summary>Whether a facade's result holds something: rows, text other than 'N', true, items.</summary>
        public static bool Found(object result)
        {
            return result switch
            {
                DataTable table => table.Rows.Count > 0,
                DataSet set => set.Tables.Cast<DataTable>().Any(Found),
                string text => text != "" && text != "N",
                bool flag => flag,
                IEnumerable items => items.Cast<object>().Any(),
                _ => result != null,
            };
        }
    }
}
