/*
 * Writes study setup and kit data. Most methods turn a list of DTOs into parameter rows and insert
 * or update one row each through DbHelper.Batch, usually via the Rows helper, then return what the
 * statements give back. The others run a single statement: upserts that treat key 0 as a new row,
 * delete-then-insert replacements, kit creation from a receipt's ledger rows, and kit allocation
 * that also records the visit. Counts come back as strings, and Save_KitType writes the generated
 * keys back into the DTOs it was given.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsRecordSaveRepository
    {
        /// <summary>Saves one row per item, all in one transaction, and returns the saved rows.</summary>
        private static DataSet Rows<T>(string sql, IEnumerable<T> items, Func<T, object[]> values)
        {
            // items.Select(values) is lazy, so each values call runs only when Batch enumerates
            // it; an exception thrown in a lambda surfaces from inside Batch.
            return new DataSet { Tables = { DbHelper.Batch(sql, items.Select(values)) } };
        }

        /// <summary>Saves the rows of the first table (vWorkSpaceID, vRandomizationCode, vTreatment, cBlindedFlag) into the randomization list.</summary>
        public bool Save_RandomizationDetail(DataSet dsRandomization)
        {
            // row[...] by name throws ArgumentException if a column is missing. Because the
            // projection is lazy, that happens while Batch reads the rows. The method returns
            // whether any row came back.
            return DbHelper.Batch("INSERT INTO Randomization (vWorkSpaceID, vRandomizationCode, vTreatment, cBlindedFlag) VALUES ($1, $2, $3, $4) RETURNING nRandomizationNo",
                dsRandomization.Tables[0].Rows.Cast<DataRow>().Select(row => new[] { row["vWorkSpaceID"], row["vRandomizationCode"], row["vTreatment"], row["cBlindedFlag"] })).Rows.Count > 0;
        }

        /// <summary>Sets the named columns of the named table to the values where the given condition holds.</summary>
        public DataSet Update_ParticularColumnsInTable(ExecuteDataTable objExecuteDataTable)
        {
            // Casting to regclass makes PostgreSQL reject an unknown table and return its name as
            // PostgreSQL prints it.
            string table = (string)DbHelper.Scalar("SELECT $1::regclass::text", objExecuteDataTable.vTableName);
            // Numbers each name in order, so "vA,vB" becomes "vA = $1, vB = $2"; vColumnValues
            // must supply the values in the same order. Split does not trim, so a space after a
            // comma stays in front of the name.
            string columns = string.Join(", ", objExecuteDataTable.vColumnNames.Split(',').Select((column, i) => $"{column} = ${i + 1}"));
            // The condition text goes into the statement as written. RETURNING * gives back every
            // updated row, or an empty table when none match.
            return new DataSet { Tables = { DbHelper.Table($"UPDATE {table} SET {columns} WHERE {objExecuteDataTable.vWhereCondition} RETURNING *", objExecuteDataTable.vColumnValues) } };
        }

        public List<KiTypeDTO> Save_KitType(List<KiTypeDTO> objKiTypeDTO)
        {
            // nullif($1, 0) turns key 0 into null, so coalesce draws the next sequence value. Key
            // 0 inserts a new kit type; key 7 inserts 7 or, on conflict, updates row 7.
            DataTable keys = DbHelper.Batch(@"INSERT INTO KitTypeMst (nKitTypeNo, vWorkSpaceID, vKitTypeName, iModifyBy) VALUES (coalesce(nullif($1, 0), nextval('kittypemst_nkittypeno_seq')), $2, $3, $4)
                ON CONFLICT (nKitTypeNo) DO UPDATE SET vWorkSpaceID = $2, vKitTypeName = $3, iModifyBy = $4, dModifyOn = clock_timestamp() RETURNING nKitTypeNo",
                objKiTypeDTO.Select(kit => new object[] { kit.nKitTypeNo, kit.vWorkSpaceID, kit.vKitTypeName, kit.iModifyBy }));
            // Copies the i-th returned key into the i-th DTO, so this needs one returned row per
            // item, in item order; fewer rows throws IndexOutOfRangeException. The (int) cast
            // needs the key to come back boxed as an int.
            for (int i = 0; i < objKiTypeDTO.Count; i++)
            {
                objKiTypeDTO[i].nKitTypeNo = (int)keys.Rows[i][0];
            }
            return objKiTypeDTO;
        }

        public DataSet Save_StudyProductDesign(List<StudyProductDesignDTO> StudyProductDesignDTO)
        {
            return Rows("INSERT INTO StudyProductDesign (vWorkSpaceID, vTreatment, nProductNo, iModifyBy) VALUES ($1, $2, $3, $4) RETURNING *", StudyProductDesignDTO,
                design => new object[] { design.vWorkSpaceID, design.vTreatment, design.nProductNo, design.iModifyBy });
        }

        public DataSet Save_StudyProductMinInventoryDtl(List<StudyProductMinInventoryDTO> ObjStudyProductMinInventoryDTO)
        {
            return Rows("INSERT INTO StudyProductMinInventory (vWorkSpaceID, nProductNo, nSiteNo, nMinQty, iModifyBy) VALUES ($1, $2, $3, $4, $5) RETURNING *", ObjStudyProductMinInventoryDTO,
                inventory => new object[] { inventory.vWorkSpaceID, inventory.nProductNo, inventory.nSiteNo, inventory.nMinQty, inventory.iModifyBy });
        }

        public string Save_StudyProductKitCreationDtl(List<StudyProductKitCreationDTO> objStudyProductKitCreationDTO)
        {
            // Returns the number of inserted kits as a string, taken from the count of RETURNING
            // rows.
            return Rows("INSERT INTO StudyProductKitMst (vWorkSpaceID, nProductNo, nKitTypeNo, nSiteNo, vKitNo, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6) RETURNING nKitNo", objStudyProductKitCreationDTO,
                kit => new object[] { kit.vWorkSpaceID, kit.nProductNo, kit.nKitTypeNo, kit.nSiteNo, kit.vKitNo, kit.iModifyBy }).Tables[0].Rows.Count.ToString();
        }

        public DataSet Save_StudyProductKitDispensingDtl(List<StudyProductKitCreationDTO> objStudyProductKitCreationDTO)
        {
            return Rows("INSERT INTO KitDispensingDtl (vWorkSpaceID, iVisitNo, vVisitName, nKitTypeNo, iKitQty, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6) RETURNING *", objStudyProductKitCreationDTO,
                visit => new object[] { visit.vWorkSpaceID, visit.iVisitNo, visit.vVisitName, visit.nKitTypeNo, visit.iKitQty, visit.iModifyBy });
        }

        public DataSet Save_TreatmentTypeMapping(List<TreatmentTypeMappingDTO> objTreatmentTypeMapping)
        {
            // Uses the same key rule as Save_KitType: mapping number 0 means a new row from the
            // sequence, and any other value inserts or updates that mapping.
            return Rows(@"INSERT INTO TreatmentTypeMapping (nMappingNo, vWorkSpaceID, vTreatment, nProductTypeID, iModifyBy) VALUES (coalesce(nullif($1, 0), nextval('treatmenttypemapping_nmappingno_seq')), $2, $3, $4, $5)
                ON CONFLICT (nMappingNo) DO UPDATE SET vWorkSpaceID = $2, vTreatment = $3, nProductTypeID = $4, iModifyBy = $5, dModifyOn = clock_timestamp() RETURNING *", objTreatmentTypeMapping,
                mapping => new object[] { mapping.nMappingNo, mapping.vWorkSpaceID, mapping.vTreatment, mapping.nProductTypeID, mapping.iModifyBy });
        }

        /// <summary>Replaces the user types that may see the table by the DTO's.</summary>
        public DataSet Save_StudyProductViewUserTypeDtl(StudyProductViewUserTypeDTO objStudyProductViewUserType)
        {
            // The DELETE in the WITH clause runs even though nothing reads it. Both parts see the
            // same snapshot, so the new rows are not deleted. unnest gives one row per code in $2,
            // so an empty array just clears the table's user types.
            return DbHelper.Set("WITH old AS (DELETE FROM StudyProductViewUserType WHERE vTableName = $1) INSERT INTO StudyProductViewUserType (vTableName, vUserTypeCode, iModifyBy) SELECT $1, unnest($2::text[]), $3 RETURNING *",
                objStudyProductViewUserType.vTableName, objStudyProductViewUserType.vUserTypeCode, objStudyProductViewUserType.iModifyBy);
        }

        public DataSet Save_DosingDetail(List<IMPDispensePlanDTO> objIMPDispensePlanDTO)
        {
            return Rows("INSERT INTO DosingDetail (vWorkSpaceID, vTreatment, iPeriod, iDayNo, iDoseNo, nProductNo, nQty, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6, $7, $8) RETURNING *", objIMPDispensePlanDTO,
                dose => new object[] { dose.vWorkSpaceID, dose.vTreatment, dose.iPeriod, dose.iDayNo, dose.iDoseNo, dose.nProductNo, dose.nQty, dose.iModifyBy });
        }

        public DataSet Save_StudyProductKitTypeMapping(List<DTOKitTypeMapping> _objDTOKitTypeMapping)
        {
            return Rows("INSERT INTO StudyProductKitTypeMapping (vWorkSpaceID, nProductNo, nKitTypeNo, iQty, iModifyBy) VALUES ($1, $2, $3, $4, $5) RETURNING *", _objDTOKitTypeMapping,
                mapping => new object[] { mapping.vWorkSpaceID, mapping.nProductNo, mapping.nKitTypeNo, mapping.iQty, mapping.iModifyBy });
        }

        public DataSet Update_RandomizationDetailProductType(List<UpdateRandomizationDetails> objUploadRandomization)
        {
            // An nRandomizationNo with no matching row updates nothing and adds no row to the
            // result.
            return Rows("UPDATE Randomization SET nProductTypeID = $2, iModifyBy = $3, dModifyOn = clock_timestamp() WHERE nRandomizationNo = $1 RETURNING *", objUploadRandomization,
                row => new object[] { row.nRandomizationNo, row.nProductTypeID, row.iModifyBy });
        }

        /// <summary>Makes one inactive kit for each unit that the receipt brought in; returns how many.</summary>
        public string Insert_ProductKitDataAfterGRN(PmsStudyProductReceiptDTO _objPmsStudyProductReceiptDTO)
        {
            // generate_series(1, nQty::int) repeats each receipt ledger row once per unit, and the
            // kit number joins transaction, ledger and unit: transaction 12, ledger 40 and nQty 3
            // give 12-40-1, 12-40-2 and 12-40-3. The function in FROM can read StockLedger columns
            // because PostgreSQL treats it as LATERAL.
            return DbHelper.Execute(@"INSERT INTO StudyProductKitMst (vWorkSpaceID, nProductNo, vKitNo, nTransactionNo, iModifyBy)
                SELECT vWorkSpaceID, nProductNo, nTransactionNo || '-' || nLedgerNo || '-' || unit, nTransactionNo, $2 FROM StockLedger, generate_series(1, nQty::int) unit
                WHERE nTransactionNo = $1 AND vTransactionType = 'Receipt' AND nQty > 0", _objPmsStudyProductReceiptDTO.nTransactionNo, _objPmsStudyProductReceiptDTO.iModifyBy).ToString();
        }

        public string Save_StudyProductLabelCreationDtl(List<DTOStudyProductLabel> _objDTOStudyProductLabel)
        {
            return Rows("INSERT INTO StudyProductLabel (vWorkSpaceID, nProductNo, nBatchNo, vLabelNo, nSiteNo, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6) RETURNING nLabelNo", _objDTOStudyProductLabel,
                label => new object[] { label.vWorkSpaceID, label.nProductNo, label.nBatchNo, label.vLabelNo, label.nSiteNo, label.iModifyBy }).Tables[0].Rows.Count.ToString();
        }

        public DataTable Save_SubjectMaster(PMSRandomizationDTO ObjSubjectMasterDTO)
        {
            // The key string that Save returns is cast back to int in SQL to read the saved
            // subject row in full.
            string key = DbHelper.Save("SubjectMst", "nSubjectNo", ObjSubjectMasterDTO.nSubjectNo, "vWorkSpaceID,vSubjectNo,vRandomizationCode,vStatus,iModifyBy",
                ObjSubjectMasterDTO.vWorkSpaceID, ObjSubjectMasterDTO.vSubjectNo, ObjSubjectMasterDTO.vRandomizationCode, ObjSubjectMasterDTO.vStatus, ObjSubjectMasterDTO.iModifyBy);
            return DbHelper.Table("SELECT * FROM SubjectMst WHERE nSubjectNo = $1::int", key);
        }

        public DataSet Save_InsertKitAllocation(StudyProductKitCreationDTO objStudyProductKitCreationDTO)
        {
            // The UPDATE only takes the kit while cAllocationFlag is 'N'. For a missing or already
            // allocated kit the CTE is empty, so no visit row is inserted and the result has no
            // rows.
            return DbHelper.Set(@"WITH kit AS (UPDATE StudyProductKitMst SET cAllocationFlag = 'Y', iModifyBy = $6, dModifyOn = clock_timestamp() WHERE nKitNo = $5 AND cAllocationFlag = 'N' RETURNING nKitNo)
                INSERT INTO SubjectVisit (vWorkSpaceID, vSubjectNo, iVisitNo, vVisitName, nKitNo, iModifyBy) SELECT $1, $2, $3, $4, nKitNo, $6 FROM kit RETURNING *",
                objStudyProductKitCreationDTO.vWorkSpaceID, objStudyProductKitCreationDTO.vSubjectNo, objStudyProductKitCreationDTO.iVisitNo, objStudyProductKitCreationDTO.vVisitName,
                objStudyProductKitCreationDTO.nKitNo, objStudyProductKitCreationDTO.iModifyBy);
        }

        public DataSet Proc_GetParentStudy(PmsStudyMasterDTO objPmsStudyMasterDTO)
        {
            // Self-joins from the study to its parent; a study with no parent gives an empty
            // table.
            return DbHelper.Set("SELECT p.* FROM StudyMst s JOIN StudyMst p ON p.vWorkSpaceID = s.vParentWorkSpaceID WHERE s.vWorkSpaceID = $1", objPmsStudyMasterDTO.vWorkSpaceID);
        }
    }
}
