/*
 * Serves lookups shared across the stock screens: stock balances from StockLedger, project scope,
 * product, batch, reason and format masters, audit trails and generic table reads. Stock balances
 * are net sums of signed ledger rows, returned as text. Several methods only reshape their
 * arguments into a DTO and delegate to another repository. Parameters are bound by position, so
 * each argument list must follow the $n order in its SQL.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsGeneralRepository
    {
        /// <summary>
        /// Net quantity of a product at a location, as text; coalesce turns an empty match into
        /// '0'. Callers append one more condition bound to $3.
        /// </summary>
        private const string Stock = "SELECT coalesce(sum(nQty), 0)::text FROM StockLedger WHERE nProductNo = $1 AND nStorageLocationNo = $2";
        /// <summary>
        /// Self-joins StudyMst on nScopeNo to list every project that shares the given project's
        /// scope and has the user as manager or investigator; $1 is the user and $2 the project
        /// code.
        /// </summary>
        private const string Scope = "SELECT p.* FROM StudyMst s JOIN StudyMst p USING (nScopeNo) WHERE s.vProjectNo = $2 AND $1::int IN (p.iProjectManager, p.iPrincipalInvestigator)";

        /// <summary>The history of the record whose key column holds the key value, in the named audited table.</summary>
        public DataTable GetAuditTrail(AuditTrailDTO audit)
        {
            // The regclass cast turns the table name into a relation name and fails if no such
            // relation exists; quote_ident(lower(...)) folds the column name to lower case and
            // quotes it as one identifier.
            return DbHelper.Audit((string)DbHelper.Scalar("SELECT $1::regclass::text", audit.vTableName), (string)DbHelper.Scalar("SELECT quote_ident(lower($1))", audit.vKeyColumn), audit.vKeyValue);
        }

        public DataTable GetTransportModeRepo()
        {
            return DbHelper.Table("SELECT * FROM TransportModeMst ORDER BY vTransportMode");
        }

        public DataTable ReasonDescMaster(PmsReasonMstDTO reason)
        {
            return DbHelper.Table("SELECT nReasonNo, vReasonDesc FROM ReasonMst WHERE nOperationNo = $1 AND cActiveFlag = 'Y' ORDER BY vReasonDesc", reason.nOperationNo);
        }

        public DataTable GetStorageAreaDataMaster(PmsStorageAreaDTO area)
        {
            return DbHelper.Table("SELECT * FROM StorageAreaMst WHERE nStorageLocationNo = $1 AND cActiveFlag = 'Y' ORDER BY vStorageAreaName", area.nStorageLocationNo);
        }

        public DataTable GetSiteParentIdRepoMaster(ProjectDetailDTO project)
        {
            return DbHelper.Table("SELECT nParentSiteNo FROM SiteMst WHERE nSiteNo = $1", project.nSiteNo);
        }

        public string GetQtyDetailRepocitory(PmsStudyProductReceiptDTO receipt)
        {
            // Balance of one batch at the source location: ledger rows 50 and -20 give '30'.
            return (string)DbHelper.Scalar(Stock + " AND nBatchNo = $3", receipt.nProductNo, receipt.nFromStorageLocationNo, receipt.nBatchNo);
        }

        public string GetQtyDetailRepocitoryForProductTransfer(PmsStudyProductReceiptDTO receipt)
        {
            // Balance over all batches of the product at the source location within the workspace.
            return (string)DbHelper.Scalar(Stock + " AND vWorkSpaceID = $3", receipt.nProductNo, receipt.nFromStorageLocationNo, receipt.vWorkSpaceID);
        }

        public DataTable GetRefDocumentNo(ProjectDetailDTO project)
        {
            return DbHelper.Table("SELECT DISTINCT vRefDocNo FROM ProductTransactionHdr WHERE vWorkSpaceID = $1 AND vRefDocNo IS NOT NULL ORDER BY 1", project.vWorkSpaceID);
        }

        public DataTable GetDispatchDetails(PmsStudyProductReceiptDTO receipt)
        {
            // Only the workspace is copied into the dispatch DTO; its other fields stay at their
            // defaults.
            return new PmsProductDispatchRepository().GetProductDispatchData(new ProjectDispatchDTO { vWorkSpaceID = receipt.vWorkSpaceID });
        }

        public DataTable ProductNameRepository(ProductBatchDTO batch)
        {
            return new PmsProductBatchRepository().GetProductNameProductbatchRepo(batch.vWorkSpaceID);
        }

        public DataTable ProjectNumberRepository(ProjectNameDTO project)
        {
            // ILIKE with a trailing wildcard makes a case-insensitive prefix match on the project
            // number.
            return DbHelper.Table("SELECT vWorkSpaceID, vProjectNo FROM StudyMst WHERE vProjectNo ILIKE $1 || '%' ORDER BY vProjectNo", project.vProjectNo);
        }

        public DataTable GetScopeWiseProject(string iUserId, string vStudyCode)
        {
            return DbHelper.Table(Scope, iUserId, vStudyCode);
        }

        public DataTable GetScopeWiseProjectForStudy(string iUserId, string vStudyCode)
        {
            // Narrows the scope list to projects whose parent is the given project.
            return DbHelper.Table(Scope + " AND p.vParentWorkSpaceID = s.vWorkSpaceID", iUserId, vStudyCode);
        }

        public DataTable GetProductFormRepository()
        {
            return DbHelper.Table("SELECT * FROM ProductFormMst ORDER BY vProductForm");
        }

        public DataTable GetBatchLotNoRepo(string id, string vProductNo)
        {
            // The delegated call takes the product number first and id second, the reverse of this
            // method's order.
            return new PmsProductInterStorageTransferRepository().GetBatchLotNo(vProductNo, id);
        }

        public DataTable GetDateTimeFormat(int id)
        {
            return DbHelper.Table("SELECT * FROM DateTimeFormatMst WHERE nFormatNo = $1", id);
        }

        public DataTable GetSetProjectDetails(int id)
        {
            return DbHelper.Table("SELECT * FROM SetProjectMst WHERE nSetProjectNo = $1", id);
        }

        public DataTable Insert_SetProjectMst(SetProjectDTO setting)
        {
            return DbHelper.Table("INSERT INTO SetProjectMst (vWorkSpaceID, vSetting, vValue, iModifyBy) VALUES ($1, $2, $3, $4) RETURNING *", setting.vWorkSpaceID, setting.vSetting, setting.vValue, setting.iModifyBy);
        }

        public DataTable GetProductTypeRepo(string vWorkSpaceID)
        {
            // Only types used by at least one product of the workspace are listed.
            return DbHelper.Table("SELECT * FROM ProductTypeMst WHERE nProductTypeID IN (SELECT nProductTypeID FROM StudyProductMst WHERE vWorkSpaceID = $1) ORDER BY vProductType", vWorkSpaceID);
        }

        public DataTable GetProductTypeRepo_New(string vWorkSpaceID)
        {
            // The workspace test sits in the join's ON clause, so active types with no product in
            // the workspace still appear, with a count of 0.
            return DbHelper.Table(@"SELECT t.nProductTypeID, t.vProductType, count(p.nProductNo) AS iProductCount FROM ProductTypeMst t LEFT JOIN StudyProductMst p ON p.nProductTypeID = t.nProductTypeID AND p.vWorkSpaceID = $1
                WHERE t.cActiveFlag = 'Y' GROUP BY 1, 2 ORDER BY 2", vWorkSpaceID);
        }

        public DataTable GetQtyDetailVerificationReposiroty(ProductVerificationQty verification)
        {
            // Only positive rows count, so this totals what the transaction brought in, per
            // product and batch.
            return DbHelper.Table("SELECT nProductNo, nBatchNo, sum(nQty) AS nQty FROM StockLedger WHERE nTransactionNo = $1 AND nQty > 0 GROUP BY 1, 2 ORDER BY 1, 2", verification.nTransactionNo);
        }

        public DataTable QuantityAllocationRepository(PmsStudyProductReceiptDTO receipt)
        {
            // Counts a product's kits and how many of them carry the allocation flag.
            return DbHelper.Table("SELECT count(*) AS iKitQty, count(*) FILTER (WHERE cAllocationFlag = 'Y') AS iAllocatedQty FROM StudyProductKitMst WHERE vWorkSpaceID = $1 AND nProductNo = $2", receipt.vWorkSpaceID, receipt.nProductNo);
        }

        public string ArchiveQuantityRepository(PmsStudyProductReceiptDTO receipt)
        {
            // Archive rows are negative, so the negated sum is the archived amount: rows -10 and
            // -5 give '15', and no rows give '0'.
            return (string)DbHelper.Scalar("SELECT coalesce(-sum(nQty), 0)::text FROM StockLedger WHERE vTransactionType = 'Archive' AND nQty < 0 AND vWorkSpaceID = $1 AND nProductNo = $2 AND nBatchNo = $3", receipt.vWorkSpaceID, receipt.nProductNo, receipt.nBatchNo);
        }

        public DataSet ExecuteDataSet(ExecuteDataTable query)
        {
            // Wraps the single table from ExecuteDataTable in a new DataSet.
            return new DataSet { Tables = { ExecuteDataTable(query) } };
        }

        public DataTable DispensedKitNoVisitWise(StudyProductKitCreationDTO kit)
        {
            return DbHelper.Table("SELECT v.iVisitNo, v.vVisitName, k.vKitNo FROM SubjectVisit v JOIN StudyProductKitMst k USING (nKitNo) WHERE v.vWorkSpaceID = $1 AND v.vSubjectNo = $2 AND v.cCancelFlag = 'N' ORDER BY 1", kit.vWorkSpaceID, kit.vSubjectNo);
        }

        public DataTable Proc_GetTransferQtyForReceipt(PmsStudyProductReceiptDTO receipt)
        {
            // For each ledger row of the receipt, totals the outgoing Transfer and QA release rows
            // at the same product, batch and location, shown as a positive number: a receipt of 50
            // with -20 and -10 gives 30. Those rows are matched by that triple only, not by
            // transaction.
            return DbHelper.Table(@"SELECT r.nProductNo, r.nBatchNo, r.nStorageLocationNo, r.nQty AS nReceived, coalesce(-sum(t.nQty), 0) AS nTransferred FROM StockLedger r LEFT JOIN StockLedger t
                ON (t.nProductNo, t.nBatchNo, t.nStorageLocationNo) = (r.nProductNo, r.nBatchNo, r.nStorageLocationNo) AND t.vTransactionType IN ('Transfer', 'QA release') AND t.nQty < 0
                WHERE r.nTransactionNo = $1 GROUP BY r.nLedgerNo ORDER BY r.nLedgerNo", receipt.nTransactionNo);
        }

        /// <summary>Selects the given columns of the named table where the given condition holds.</summary>
        public DataTable ExecuteDataTable(ExecuteDataTable query)
        {
            // The table name is first resolved through a regclass cast, which fails for a name
            // that is not an existing relation.
            return DbHelper.Table($"SELECT {query.vColumnNames} FROM {DbHelper.Scalar("SELECT $1::regclass::text", query.vTableName)} WHERE {query.vWhereCondition}");
        }

        public DataTable GetEmailForTransaction(string vWorkSpaceID, string vOperation)
        {
            // Addresses of the users set up for the operation in the workspace, unordered.
            return DbHelper.Table("SELECT u.vEmailID FROM EmailSetup e JOIN UserMst u USING (iUserId) WHERE e.vWorkSpaceID = $1 AND e.vOperation = $2", vWorkSpaceID, vOperation);
        }

        public DataTable CheckSameUserTransaction(SameUserTransaction transaction)
        {
            // Takes the earliest history row of the transaction and reports whether its modifier
            // is the given user; with no history the table is empty.
            return DbHelper.Table("SELECT iModifyBy = $2 AS bSameUser FROM ProductTransactionHdr_History WHERE nTransactionNo = $1 ORDER BY dModifyOn LIMIT 1", transaction.nTransactionNo, transaction.iUserId);
        }
    }
}
