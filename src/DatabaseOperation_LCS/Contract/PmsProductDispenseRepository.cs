/*
 * Drives dispensing of study product to subjects. It reads dosing plans by period, day and dose,
 * finds the products of a subject's randomized treatment and records dispenses.
 * InsertCombinationalInfo writes a Dispense header, then one CombinationalDispense row and one
 * negative StockLedger row per item, which lowers the balances the stock queries sum. A second
 * class keeps line-clearance records, saved by operators and then signed off by QA.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsProductDispenseRepository
    {
        /// <summary>
        /// Links the subject to its randomization row; $1 is the workspace and $2 the subject.
        /// Other queries splice in joins by replacing its single WHERE, so adding another WHERE
        /// here would break them.
        /// </summary>
        private const string Treatment = "FROM SubjectMst s JOIN Randomization r USING (vWorkSpaceID, vRandomizationCode) WHERE s.vWorkSpaceID = $1 AND s.vSubjectNo = $2";

        public DataTable GetNoOfPeriodsByProjectNo(string vWorkSpaceId)
        {
            return DbHelper.Table("SELECT DISTINCT iPeriod FROM DosingDetail WHERE vWorkSpaceID = $1 ORDER BY 1", vWorkSpaceId);
        }

        public List<vActivity> GetActivityListRepocitory(string id, int iPeriod)
        {
            // Each distinct day and dose pair of the period maps to one vActivity.
            return DbHelper.List<vActivity>("SELECT DISTINCT iDayNo, iDoseNo FROM DosingDetail WHERE vWorkSpaceID = $1 AND iPeriod = $2 ORDER BY 1, 2", id, iPeriod);
        }

        /// <summary>The dosing plan of the period for the day (iNodeId).</summary>
        public DataTable GetDosingDetail(string id, int iPeriod, int iNodeId)
        {
            return DbHelper.Table("SELECT * FROM DosingDetail WHERE vWorkSpaceID = $1 AND iPeriod = $2 AND iDayNo = $3 ORDER BY iDoseNo", id, iPeriod, iNodeId);
        }

        public DataTable GetDispenseDetail(string id, int iPeriod, int iDayNo, int iDoseNo)
        {
            return DbHelper.Table("SELECT * FROM CombinationalDispense WHERE vWorkSpaceID = $1 AND iPeriod = $2 AND iDayNo = $3 AND iDoseNo = $4 ORDER BY nCombinationalNo", id, iPeriod, iDayNo, iDoseNo);
        }

        public DataTable GetDispenseDetailForBarcodePrint(PmsProductDispenseDTO dispense)
        {
            // Inner joins drop dispense rows whose product or batch master is missing.
            return DbHelper.Table(@"SELECT c.*, p.vProductName, b.vBatchLotNo, b.dExpiryDate FROM CombinationalDispense c JOIN StudyProductMst p USING (nProductNo) JOIN ProductBatchMst b USING (nBatchNo)
                WHERE c.vWorkSpaceID = $1 AND c.vSubjectNo = $2 ORDER BY c.nCombinationalNo", dispense.vWorkSpaceID, dispense.vSubjectNo);
        }

        public DataTable GetProductDetailByProject(PmsProductDispenseDTO dispense)
        {
            // Reuses the project stock report with only the workspace set.
            return new PmsGeneralReportRepository().GetStockReportDetail(new GeneralReportDTO { vWorkSpaceID = dispense.vWorkSpaceID });
        }

        public DataTable DispenseAuthorizationforBlindedStudy(DispenseAuthorizationforBlindedStudy authorization)
        {
            return DbHelper.Table("SELECT s.vSubjectNo, s.vStatus, r.vRandomizationCode, r.cBlindedFlag " + Treatment, authorization.vWorkSpaceID, authorization.vSubjectNo);
        }

        public string Insert_ProductDispenseQAApprove(ProductReceiptSelectioNData approval)
        {
            // Only Dispense transactions are updated, and iQABy and iModifyBy both take the
            // caller. With no match the scalar is null and Convert.ToString gives an empty string.
            return Convert.ToString(DbHelper.Scalar("UPDATE ProductTransactionHdr SET cQAFlag = 'Y', iQABy = $2, iModifyBy = $2, dModifyOn = clock_timestamp() WHERE nTransactionNo = $1 AND vTransactionType = 'Dispense' RETURNING nTransactionNo",
                approval.nTransactionNo, approval.iModifyBy));
        }

        public DataTable PmsProductDuringDispense(PmsProductDispenseDTO dispense)
        {
            // Inserts a join to DosingDetail on the treatment, giving the subject's whole dosing
            // plan in order.
            return DbHelper.Table("SELECT d.* " + Treatment.Replace("WHERE", "JOIN DosingDetail d USING (vWorkSpaceID, vTreatment) WHERE") + " ORDER BY d.iPeriod, d.iDayNo, d.iDoseNo", dispense.vWorkSpaceID, dispense.vSubjectNo);
        }

        public DataTable GetInfoFromOuterBarcode(PmsProductDispenseDTO dispense)
        {
            // The scanned barcode is passed as the outer label number.
            return new ImpOuterLabelRepository().ImpOuterLabelDetail(new IMPOuterLabel { vWorkSpaceID = dispense.vWorkSpaceID, vLabelNo = dispense.vBarcode });
        }

        public DataTable PmsGetInfoForCombinational(PmsProductDispenseDTO dispense)
        {
            // Lists the products in the design of the subject's treatment.
            return DbHelper.Table("SELECT p.nProductNo, p.vProductName " + Treatment.Replace("WHERE", "JOIN StudyProductDesign d USING (vWorkSpaceID, vTreatment) JOIN StudyProductMst p ON p.nProductNo = d.nProductNo WHERE"), dispense.vWorkSpaceID, dispense.vSubjectNo);
        }

        /// <summary>Dispenses the rows under one 'Dispense' transaction, taking each out of the stock ledger; returns the transaction no.</summary>
        public string InsertCombinationalInfo(List<combinational> objpms)
        {
            // The header takes the first row's workspace, subject and user, with the subject
            // number stored as vRefDocNo; an empty list throws here before anything is written.
            object transaction = DbHelper.Scalar("INSERT INTO ProductTransactionHdr (vTransactionType, vWorkSpaceID, vRefDocNo, iModifyBy) VALUES ('Dispense', $1, $2, $3) RETURNING nTransactionNo", objpms[0].vWorkSpaceID, objpms[0].vSubjectNo, objpms[0].iModifyBy);
            // For each row, the CTE inserts the dispense record and feeds it to a ledger row with
            // the quantity negated, so a dispense of 2 posts -2.
            DbHelper.Batch(@"WITH c AS (INSERT INTO CombinationalDispense (nTransactionNo, vWorkSpaceID, vSubjectNo, iPeriod, iDayNo, iDoseNo, nProductNo, nBatchNo, nStorageLocationNo, nQty, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11) RETURNING *)
                INSERT INTO StockLedger (nTransactionNo, vTransactionType, vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, nQty, iModifyBy) SELECT nTransactionNo, 'Dispense', vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, -nQty, iModifyBy FROM c",
                objpms.Select(row => new object[] { transaction, row.vWorkSpaceID, row.vSubjectNo, row.iPeriod, row.iDayNo, row.iDoseNo, row.nProductNo, row.nBatchNo, row.nStorageLocationNo, row.nQty, row.iModifyBy }));
            return transaction.ToString();
        }

        public DataTable CombinationalInfo(combinational objpms)
        {
            return DbHelper.Table("SELECT * FROM CombinationalDispense WHERE vWorkSpaceID = $1 AND vSubjectNo = $2 ORDER BY nCombinationalNo", objpms.vWorkSpaceID, objpms.vSubjectNo);
        }

        public DataTable AuditTrail(combinational objpms)
        {
            // History of one dispense row by its key.
            return DbHelper.Audit("CombinationalDispense", "nCombinationalNo", objpms.nCombinationalNo);
        }
    }

    public class PmsLineClearanceRepository
    {
        public DataSet GetLineClearanceData(PmsLineClearanceDTO objpms)
        {
            return DbHelper.Set("SELECT * FROM LineClearance WHERE vWorkSpaceID = $1 ORDER BY nLineClearanceNo", objpms.vWorkSpaceID);
        }

        public string InsertPmsLineClearance(PmsLineClearanceDTO objpms)
        {
            // Operator save of area and remarks; the QA fields are left to
            // InsertPmsLineClearanceForQA.
            return DbHelper.Save("LineClearance", "nLineClearanceNo", objpms.nLineClearanceNo, "vWorkSpaceID,vArea,vRemarks,iModifyBy", objpms.vWorkSpaceID, objpms.vArea, objpms.vRemarks, objpms.iModifyBy);
        }

        public string InsertPmsLineClearanceForQA(PmsLineClearanceDTO objpms)
        {
            // Sets the QA flag to 'Y' and records the caller as both QA signer and modifier, with
            // new remarks.
            return DbHelper.Save("LineClearance", "nLineClearanceNo", objpms.nLineClearanceNo, "cQAFlag,iQABy,vRemarks,iModifyBy", "Y", objpms.iModifyBy, objpms.vRemarks, objpms.iModifyBy);
        }

        public DataTable LineClearanceAuditData(PmsLineClearanceDTO objpms)
        {
            return DbHelper.Audit("LineClearance", "nLineClearanceNo", objpms.nLineClearanceNo);
        }
    }
}
