/*
 * Exposes product receipt operations by forwarding each call to one PmsProductReceiptRepository
 * instance and returning its DataTable or string result unchanged. The constructor creates that
 * instance, so every method on a given object works through the same repository, and no method
 * needs another to run first. Lookup methods take plain string keys. Insert, delete, review and
 * workflow methods take DTOs, which are handed over as they are. This class adds no validation,
 * copying or error handling, so nulls and exceptions reach the repository or the caller directly.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Collections.Generic;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsProductReceiptMasterRepo
    {
        /// <summary>
        /// Assigned only in the constructor, so this one repository instance serves every call for
        /// the lifetime of the wrapper.
        /// </summary>
        private PmsProductReceiptRepository _pmsProductReceipt;

        public PmsProductReceiptMasterRepo()
        {
            _pmsProductReceipt = new PmsProductReceiptRepository();
        }

        public DataTable GetProjectNoMasterRepo()
        {
            return _pmsProductReceipt.GetProjectNoRepo();
        }

        public DataTable GetStorageNameMasterRepo()
        {
            return _pmsProductReceipt.GetStorageNameRepo();
        }

        /// <summary>
        /// The caller's project number is passed straight through as the lookup argument, with no
        /// trimming or null check here.
        /// </summary>
        public DataTable ProductNameMasterRepo(string projectno)
        {
            return _pmsProductReceipt.GetProductNameRepo(projectno);
        }

        /// <summary>
        /// Passes projectid and productid in the order the repository method declares them; both
        /// are strings, so swapping them at a call site still compiles and silently changes the
        /// lookup.
        /// </summary>
        public DataTable GetBatchLotNoMasterRepo(string projectid,string productid)
        {
            return _pmsProductReceipt.GetBatchLotNoRepo(projectid, productid);
        }

        /// <summary>
        /// The header, transaction detail and detail inserts are three separate forwarding calls
        /// with no shared transaction at this level, so any ordering or rollback between them is up
        /// to the caller and the repository.
        /// </summary>
        public string InsertPmsProductReceiptHeaderMaster(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return _pmsProductReceipt.InsertDataPmsStudyProductHeader(ObjProductReceiptMaster);
        }

        public string InsertProductTransactionDtlRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return _pmsProductReceipt.InsertDataProductTransactionDtl(ObjProductReceiptMaster);
        }

        public string InsertPmsProductReceiptDetailsMaster(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            return _pmsProductReceipt.InsertDataPmsStudyProductDetails(ObjProductReceiptMaster);
        }

        /// <summary>
        /// The whole list is forwarded in a single call; this method does not iterate over it,
        /// filter it or check it for emptiness.
        /// </summary>
        public string InsertProductReciptDocuments(List<DTOUploadFileData> ObjUploadFileData)
        {
            return _pmsProductReceipt.InsertProductReciptDocuments(ObjUploadFileData);
        }

        public string DeleteProductReciptDocuments(DTOUploadFileData ObjUploadFileData)
        {
            return _pmsProductReceipt.DeleteProductReciptDocuments(ObjUploadFileData);
        }

        public DataTable ProductReceiptRepo(ProjectDetailDTO ProjectDetailDTO)
        {
            return _pmsProductReceipt.ProductReceiptDataRepository(ProjectDetailDTO);
        }
        public DataTable PmsDocumentsRepo(Request ObjRequest)
        {
            return _pmsProductReceipt.PmsDocumentsRepository(ObjRequest);
        }
        public DataTable ProductArchiveRepo(ProjectDetailDTO ProjectDetailDTO)
        {
            return _pmsProductReceipt.ProductArchiveDataRepository(ProjectDetailDTO);
        }

        public DataTable GetExpiryDateMasterRepo(ProductBatchExpiryDate ProductBatchExpiryDate)
        {
            return _pmsProductReceipt.GetExpiryDateRepository(ProductBatchExpiryDate);
        }

        public DataTable StudyProductSelectionDataRepo(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.StudyProductSelectionDataRepository(ProductReceiptSelectioNData);
        }
        public DataTable GetProductReceiptAuditRepo(string nTransactioNo)
        {
            return _pmsProductReceipt.GetProductReceiptAuditRepository(nTransactioNo);
        }

        /// <summary>
        /// The QA, review, QA-rejected and reviewer approved/rejected inserts below each forward
        /// their DTO directly and return whatever string the repository produces, without
        /// interpreting it.
        /// </summary>
        public string InsertPmsProductReceiptDtlQA(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlQA(ProductReceiptSelectioNData);
        }
        public string InsertPmsProductReceiptDtlReview(ProductReceiptReviewData ObjProductReceiptReviewData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlReview(ObjProductReceiptReviewData);
        }
        public string InsertPmsProductReceiptDtlQARejected(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlQARejected(ProductReceiptSelectioNData);
        }
        public DataTable GetPmsProductReceiptWorkflowRightsRepo(PmsStudyProductReceiptDTO ObjProductReceipt)
        {
            return _pmsProductReceipt.GetPmsProductReceiptWorkflowRights(ObjProductReceipt);
        }
        public string InsertReviewerApprovedRejectedRepo(ProductReceiptSelectioNData ObjProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.InsertReviewerApprovedRejected(ObjProductReceiptSelectioNData);
        }
    }
}
