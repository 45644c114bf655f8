using DatabaseOperation_ELROLIA.Contract;
using System.Collections.Generic;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    /// <summary>
    /// Business-side wrapper over PmsProductReceiptRepository; every member forwards its arguments
    /// unchanged and returns the data layer's result as is, with no checks of its own.
    /// </summary>
    public class PmsProductReceiptMasterRepo
    {
        /// <summary>
        /// Set once in the constructor, so each instance of this class works through its own
        /// data-layer object.
        /// </summary>
        private PmsProductReceiptRepository _pmsProductReceipt;

        public PmsProductReceiptMasterRepo()
        {
            _pmsProductReceipt = new PmsProductReceiptRepository();
        }

        public DataTable GetProjectNoMasterRepo()
        {
            DataTable ObjDataTable = _pmsProductReceipt.GetProjectNoRepo();
            return ObjDataTable;
        }

        public DataTable GetStorageNameMasterRepo()
        {
            DataTable ObjDataTable = _pmsProductReceipt.GetStorageNameRepo();
            return ObjDataTable;
        }

        public DataTable ProductNameMasterRepo(string projectno)
        {
            DataTable ObjDataTable = _pmsProductReceipt.GetProductNameRepo(projectno);
            return ObjDataTable;
        }

        public DataTable GetBatchLotNoMasterRepo(string projectid,string productid)
        {
            DataTable ObjDataTable =  _pmsProductReceipt.GetBatchLotNoRepo(projectid, productid);
            return ObjDataTable;
        }

        /// <summary>
        /// The header insert, the transaction detail insert and the detail insert are three
        /// separate calls here; nothing in this class groups them, so the order and any rollback
        /// are up to the caller.
        /// </summary>
        public string InsertPmsProductReceiptHeaderMaster(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            // The string result comes from the data layer unchanged; this class does not read it.
            string result1 = _pmsProductReceipt.InsertDataPmsStudyProductHeader(ObjProductReceiptMaster);
            return result1;
        }

        public string InsertProductTransactionDtlRepo(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            string result1 = _pmsProductReceipt.InsertDataProductTransactionDtl(ObjProductReceiptMaster);
            return result1;
        }

        public string InsertPmsProductReceiptDetailsMaster(PmsStudyProductReceiptDTO ObjProductReceiptMaster)
        {
            string result1 = _pmsProductReceipt.InsertDataPmsStudyProductDetails(ObjProductReceiptMaster);
            return result1;
        }

        /// <summary>
        /// The whole list goes to the data layer in one call; how an empty list is handled is
        /// decided there.
        /// </summary>
        public string InsertProductReciptDocuments(List<DTOUploadFileData> ObjUploadFileData)
        {
            string result1 = _pmsProductReceipt.InsertProductReciptDocuments(ObjUploadFileData);
            return result1;
        }

        public string DeleteProductReciptDocuments(DTOUploadFileData ObjUploadFileData)
        {
            string result1 = _pmsProductReceipt.DeleteProductReciptDocuments(ObjUploadFileData);
            return result1;
        }

        public DataTable ProductReceiptRepo(ProjectDetailDTO ProjectDetailDTO)
        {
            DataTable ObjDataTable = _pmsProductReceipt.ProductReceiptDataRepository(ProjectDetailDTO);
            return ObjDataTable;
        }
        /// <summary>
        /// This is the only query in the class that takes a Request; the other queries take a
        /// project DTO or string keys.
        /// </summary>
        public DataTable PmsDocumentsRepo(Request ObjRequest)
        {
            DataTable ObjDataTable = _pmsProductReceipt.PmsDocumentsRepository(ObjRequest);
            return ObjDataTable;
        }
        public DataTable ProductArchiveRepo(ProjectDetailDTO ProjectDetailDTO)
        {
            DataTable ObjDataTable = _pmsProductReceipt.ProductArchiveDataRepository(ProjectDetailDTO);
            return ObjDataTable;
        }

        public DataTable GetExpiryDateMasterRepo(ProductBatchExpiryDate ProductBatchExpiryDate)
        {
            DataTable ObjDataTable = _pmsProductReceipt.GetExpiryDateRepository(ProductBatchExpiryDate);
            return ObjDataTable;
        }

        public DataTable StudyProductSelectionDataRepo(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            DataTable ObjDataTable = _pmsProductReceipt.StudyProductSelectionDataRepository(ProductReceiptSelectioNData);
            return ObjDataTable;
        }
        public DataTable GetProductReceiptAuditRepo(string nTransactioNo)
        {
            DataTable ObjDataTable = _pmsProductReceipt.GetProductReceiptAuditRepository(nTransactioNo);
            return ObjDataTable;
        }

        /// <summary>
        /// The QA insert, the QA rejection and the reviewer approval or rejection each take the
        /// same selection DTO, so the caller picks the path by the method it calls.
        /// </summary>
        public string InsertPmsProductReceiptDtlQA(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlQA(ProductReceiptSelectioNData);
        }
        /// <summary>
        /// The review insert takes ProductReceiptReviewData, not the selection DTO used by the QA
        /// methods.
        /// </summary>
        public string InsertPmsProductReceiptDtlReview(ProductReceiptReviewData ObjProductReceiptReviewData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlReview(ObjProductReceiptReviewData);
        }
        public string InsertPmsProductReceiptDtlQARejected(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReceipt.InsertPmsProductReceiptDtlQARejected(ProductReceiptSelectioNData);
        }
        /// <summary>
        /// Returns the rights table as the data layer builds it; this class applies no rights check
        /// of its own.
        /// </summary>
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
