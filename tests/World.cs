using BusinessDTO_ELROLIA;
using BusinessOperation_ELROLIA.Repository;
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
            Values["vSubjectNo"] = "S1";
            Values["vKitNo"] = "K1";
            Values["vRandomizationCode"] = "R1";
            Values["vTreatment"] = "Active";
            Values["vTransportMode"] = "Air";
            Values["nSiteNo"] = 1;
            Values["nQty"] = 1m;
            Values["user"] = DbHelper.Scalar("INSERT INTO UserMst (vUserName, vPassword, vUserTypeCode) VALUES ($1, 'new', 'PI') RETURNING iUserId::text", ws);
            DbHelper.Execute("INSERT INTO PasswordHistory VALUES ($1::int, 'old')", Values["user"]);
            DbHelper.Execute("INSERT INTO StudyMst (vWorkSpaceID, vProjectNo) VALUES ($1 || 'P', 'Parent')", ws);
            DbHelper.Execute("INSERT INTO StudyMst VALUES ($1, $1, 'Blinded', $1 || 'P', $2::int, $2::int)", ws, Values["user"]);
            Values["nProductNo"] = DbHelper.Scalar(@"WITH t AS (INSERT INTO ProductTypeMst (vProductType) VALUES ('Kit') RETURNING *), u AS (INSERT INTO UnitOfStockMst (vUnitofStock) VALUES ('Vial') RETURNING *)
                INSERT INTO StudyProductMst (vWorkSpaceID, vProductName, nProductTypeID, nUnitofStockID) SELECT $1, 'Drug X', nProductTypeID, nUnitofStockID FROM t, u RETURNING nProductNo", ws);
            Values["vBatchLotNo"] = "B-1";
            Values["nBatchNo"] = DbHelper.Scalar("INSERT INTO ProductBatchMst (vWorkSpaceID, nProductNo, vBatchLotNo, dExpiryDate) VALUES ($1, $2, 'B-1', '2027-06-30') RETURNING nBatchNo", ws, Values["nProductNo"]);
            Values["nFromStorageLocationNo"] = Values["nStorageLocationNo"] = DbHelper.Scalar("INSERT INTO StorageLocationMst (vLocationName) VALUES ('Store A') RETURNING nStorageLocationNo");
            Values["nToStorageLocationNo"] = DbHelper.Scalar("WITH t AS (INSERT INTO StorageTypeMst (cFreezerFlag) VALUES ('Y') RETURNING *) INSERT INTO StorageLocationMst (vLocationName, nStorageTypeNo) SELECT 'Store B', nStorageTypeNo FROM t RETURNING nStorageLocationNo");

            Values["nTransactionNo"] = Move("Receipt", 0, (int)Values["nFromStorageLocationNo"], 10);
            Move("QA release", (int)Values["nFromStorageLocationNo"], (int)Values["nToStorageLocationNo"], 4);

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
        public int Move(string type, int from, int to, decimal qty)
        {
            PmsProductReceiptMasterRepo receipts = new PmsProductReceiptMasterRepo();
            PmsStudyProductReceiptDTO receipt = Dto<PmsStudyProductReceiptDTO>();
            receipt.vTransactionType = type;
            receipt.nFromStorageLocationNo = from;
            receipt.nToStorageLocationNo = to;
            receipt.nQty = qty;
            receipt.nTransactionNo = int.Parse(receipts.InsertPmsProductReceiptHeaderMaster(receipt));
            receipts.InsertProductTransactionDtlRepo(receipt);
            receipts.InsertPmsProductReceiptDetailsMaster(receipt);
            return receipt.nTransactionNo;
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
        public object Call(Type facade, string method, object[] args)
        {
            var info = facade.GetMethod(method);
            return info.Invoke(Activator.CreateInstance(facade), info.GetParameters().Select((parameter, i) => i < args.Length
                ? (args[i] is string name && Values.ContainsKey(name) ? Values[name] : args[i])
                : parameter.ParameterType == typeof(string) ? ws : Dto(parameter.ParameterType)).ToArray());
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
