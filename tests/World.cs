/*
 * Builds one seeded study workspace, once on first use, which the LCS test classes share, and
 * hands them helpers to reach its data. The constructor writes master rows, stock moves and study
 * design through the repositories and DbHelper, recording returned keys in Values. Dto fills a
 * DTO's same-named properties from Values, Call invokes a repository method by name with arguments
 * drawn from Values, and Finds with Found asserts non-empty results. Later DTOs read keys that
 * earlier steps stored, so the constructor's order matters.
 */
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
    public class World
    {
        /// <summary>
        /// Lazy builds the World on the first read of Value and returns that same instance
        /// afterwards; its default mode lets only one thread run the constructor.
        /// </summary>
        public static readonly Lazy<World> Instance = new Lazy<World>(() => new World());
        public readonly string ws = Database.Key();
        /// <summary>
        /// Keys are DTO property names and argument names used by Call. Dto copies a value only
        /// when it is an instance of the property type, so nQty is given as a decimal and
        /// nOperationNo as an int.
        /// </summary>
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>
        {
            ["vSubjectNo"] = "S1", ["vKitNo"] = "K1", ["vRandomizationCode"] = "R1", ["vTreatment"] = "Active", ["vTransportMode"] = "Air", ["nQty"] = 1m, ["vLabelNo"] = "L1", ["vBarcode"] = "L1", ["nOperationNo"] = 0,
            ["cVerifiedFlag"] = "N", ["cActiveFlag"] = "Y", ["vTransactionType"] = "Receipt", ["vUserTypeCode"] = "PI", ["vOperation"] = "Receipt", ["vProductName"] = "Drug X", ["vStatus"] = "Screening",
            ["vBatchLotNo"] = "B-1", ["dExpiryDate"] = new DateTime(2027, 6, 30), ["dFromDate"] = DateTime.Today.AddDays(-1), ["dToDate"] = DateTime.Today.AddDays(1),
        };

        private World()
        {
            Values["vWorkSpaceID"] = Values["vProjectNo"] = ws;
            Values["parent"] = ws + "P";
            Values["iUserId"] = DbHelper.Scalar("INSERT INTO UserMst (vUserName, vPassword, vUserTypeCode) VALUES ($1, 'new', 'PI') RETURNING iUserId", ws);
            DbHelper.Execute("INSERT INTO PasswordHistory VALUES ($1, 'old')", Values["iUserId"]);
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID, vProjectNo, nScopeNo) VALUES ($1 || 'P', $1 || 'P', 0)", ws);
            // The second study row carries the parent key built above and the new user id.
            DbHelper.Execute("INSERT INTO StudyMst VALUES ($1, $1, 'Blinded', $1 || 'P', $2, $2, 0)", ws, Values["iUserId"]);
            Values["nSiteNo"] = int.Parse(new PmsSiteMasterRepo().save_SiteMaster(new PmsSiteMasterDTO { nParentSiteNo = 1 }));
            Values["nProductTypeID"] = DbHelper.Scalar("INSERT INTO ProductTypeMst (vProductType) VALUES ('Kit') RETURNING nProductTypeID");
            Values["nUnitofStockID"] = DbHelper.Scalar("INSERT INTO UnitOfStockMst (vUnitofStock) VALUES ('Vial') RETURNING nUnitofStockID");
            // The product DTO picks up the product type and unit-of-stock ids stored just above,
            // and the batch DTO then picks up the new product number, so these lines must stay in
            // this order.
            Values["nProductNo"] = int.Parse(new PmsStudyProductRepo().InsertPmsStudyProductData(Dto<PmsStudyProductDTO>()));
            Values["nBatchNo"] = int.Parse(new PmsProductBatchMasterRepo().InsertPMSDataProductbatch(Dto<PmsProductBatchDTO>()));
            int a = (int)DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName) VALUES ('Store A') RETURNING nStorageLocationNo");
            // Store A is both the default storage location and the source of moves. Store B,
            // created with the freezer-flagged storage type, is the destination.
            Values["nFromStorageLocationNo"] = Values["nStorageLocationNo"] = a;
            Values["nStorageTypeNo"] = DbHelper.Scalar("INSERT INTO StorageTypeMst (cFreezerFlag) VALUES ('Y') RETURNING nStorageTypeNo");
            int b = (int)DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName, nStorageTypeNo) VALUES ('Store B', $1) RETURNING nStorageLocationNo", Values["nStorageTypeNo"]);
            Values["nToStorageLocationNo"] = b;
            new PmsStorageAreaRepo().InsertEditStorageArearepo(Dto<PmsStorageAreaDTO>());
            new PmsStockReceiptReportMasterRepo().InsertEmailSetup(Dto<EmailSetupDTO>());
            new PmsSponserMasterRepo().InsertDataClientMaster(new PmsSponserMasterDTO());
            DbHelper.Execute("INSERT INTO DocTypeMst (vDocType) VALUES ('Invoice'); INSERT INTO TransportModeMst (vTransportMode) VALUES ('Air'); INSERT INTO ProductFormMst (vProductForm) VALUES ('Tablet')");
            DbHelper.Execute("INSERT INTO DateTimeFormatMst VALUES (1, 'dd-MM-yyyy')");
            new PmsReasonMstRepo().InsertPmsReasonRepocitory(Dto<PmsReasonMstDTO>());

            // Stock enters Store A with a receipt of 10 from location 0. The later moves each take
            // from A into B: 4 for QA release and 1 each for transfer, dispatch and archive.
            Values["nTransactionNo"] = Move("Receipt", 0, a, 10);
            Move("QA release", a, b, 4);
            foreach (string type in new[] { "Transfer", "Dispatch", "Archive" })
            {
                Move(type, a, b, 1);
            }
            new PmsUnUsedIMPRepo().InsertPMSUnsedIMPRepo(Dto<PmsUnUsedIMPDTO>());
            new PmsProductDispenseMasterRepo().InsertCombinationalInfo(new List<BusinessDTO_LCS.combinational> { Dto<BusinessDTO_LCS.combinational>() });

            PmsRecordSave save = new PmsRecordSave();
            DataTable list = new DataTable { Columns = { "vWorkSpaceID", "vRandomizationCode", "vTreatment", "cBlindedFlag" } };
            list.Rows.Add(ws, "R1", "Active", "Y");
            save.Save_RandomizationDetail(new DataSet { Tables = { list } });
            // Two kit types are saved, and the first returned number becomes the kit type used by
            // later DTOs.
            List<KiTypeDTO> kitTypes = save.Save_KitType(new List<KiTypeDTO> { Dto<KiTypeDTO>(), Dto<KiTypeDTO>() });
            Values["nKitTypeNo"] = kitTypes[0].nKitTypeNo;
            save.Save_StudyProductKitTypeMapping(new List<DTOKitTypeMapping> { Dto<DTOKitTypeMapping>() });
            StudyProductKitCreationDTO visit1 = Dto<StudyProductKitCreationDTO>(), visit2 = Dto<StudyProductKitCreationDTO>();
            visit1.iVisitNo = 1;
            visit2.iVisitNo = 2;
            save.Save_StudyProductKitDispensingDtl(new List<StudyProductKitCreationDTO> { visit1, visit2 });
            save.Save_StudyProductKitCreationDtl(new List<StudyProductKitCreationDTO> { visit1, visit1 });
            // Kits are created from visit 1 twice. The UPDATE then activates every kit of the
            // workspace, and Scalar keeps the first returned kit number for the allocation.
            visit1.nKitNo = (int)DbHelper.Scalar("UPDATE StudyProductKitMst SET cActiveFlag = 'Y' WHERE vWorkSpaceID = $1 RETURNING nKitNo", ws);
            save.Save_InsertKitAllocation(visit1);
            Values["nSubjectNo"] = save.Save_SubjectMaster(Dto<PMSRandomizationDTO>()).Rows[0]["nSubjectNo"];
            Values["nMappingNo"] = save.Save_TreatmentTypeMapping(new List<TreatmentTypeMappingDTO> { Dto<TreatmentTypeMappingDTO>() }).Tables[0].Rows[0]["nMappingNo"];
            save.Save_StudyProductDesign(new List<StudyProductDesignDTO> { Dto<StudyProductDesignDTO>() });
            save.Save_StudyProductViewUserTypeDtl(new StudyProductViewUserTypeDTO { vTableName = ws, vUserTypeCode = new[] { "PI" } });
            save.Save_DosingDetail(new List<IMPDispensePlanDTO> { Dto<IMPDispensePlanDTO>() });
            DTOStudyProductLabel atSite = Dto<DTOStudyProductLabel>();
            // The first label is filled from Values; the second carries only the workspace,
            // product and batch.
            save.Save_StudyProductLabelCreationDtl(new List<DTOStudyProductLabel> { atSite, new DTOStudyProductLabel { vWorkSpaceID = ws, nProductNo = atSite.nProductNo, nBatchNo = atSite.nBatchNo } });
        }

        /// <summary>
        /// The header insert returns the transaction number as text, and it must be set on the
        /// shared receipt DTO before the transaction and detail rows are inserted. A null workspace
        /// means the World's own.
        /// </summary>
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

        public decimal Stock()
        {
            // Reads nQty from the first row of the stock report for a Values-filled DTO; the cell
            // must hold a decimal for the unboxing cast.
            return (decimal)new PmsStockReportMasterRepo().GetStockReportDetailRepo(Dto<PmsStockReportDTO>()).Rows[0]["nQty"];
        }

        public T Dto<T>()
        {
            return (T)Dto(typeof(T));
        }

        private object Dto(Type type)
        {
            // The type needs a public parameterless constructor. Properties without a matching
            // name and type keep their defaults.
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

        public object Call(Type facade, string method, params object[] args)
        {
            var info = facade.GetMethod(method);
            // A parameter past the given arguments gets the workspace key if it is a string and a
            // Values-filled DTO otherwise. A given argument that names a Values key is replaced by
            // that value and converted to the parameter type, so "vWorkSpaceID", "nProductNo"
            // become the workspace key and the seeded product number. Each call uses a new
            // repository instance.
            return info.Invoke(Activator.CreateInstance(facade), info.GetParameters().Select((parameter, i) => i >= args.Length
                ? (parameter.ParameterType == typeof(string) ? ws : Dto(parameter.ParameterType))
                : Convert.ChangeType(args[i] is string name && Values.ContainsKey(name) ? Values[name] : args[i], parameter.ParameterType)).ToArray());
        }

        public void Finds(Type facade, string methods, params object[] args)
        {
            // Method names are separated by single spaces, and each failing assertion reports the
            // method name.
            foreach (string method in methods.Split(' '))
            {
                Assert.True(Found(Call(facade, method, args)), method);
            }
        }

        public static bool Found(object result)
        {
            // The string arm comes before IEnumerable because a string is also enumerable. A
            // string of N counts as not found, and null matches only the last arm, giving false.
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
