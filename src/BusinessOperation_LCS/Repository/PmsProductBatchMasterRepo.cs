/*
 * Forwards product batch operations to a PmsProductBatchRepository built in the constructor. These
 * cover project number lookups, protocol and site lookups, product names, batch details, audit
 * trail, inserts and batch data for transfers. Every method passes its arguments straight through
 * and returns the data layer's result unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsProductBatchMasterRepo
    {
        private PmsProductBatchRepository _pmsProductBatch;

        public PmsProductBatchMasterRepo()
        {
            _pmsProductBatch = new PmsProductBatchRepository();
        }
        /// <summary>
        /// The three strings go to GetProjectNoRepo in the order given. GetProjectNoMaster_New
        /// takes the same arguments but calls GetProjectNoRepo_New instead.
        /// </summary>
        public DataTable GetProjectNoMaster(string id, string projectno, string typecode)
        {
            return _pmsProductBatch.GetProjectNoRepo(id, projectno, typecode);
        }

        public DataTable GetProjectNoMaster_New(string id, string projectno, string typecode)
        {
            return _pmsProductBatch.GetProjectNoRepo_New(id, projectno, typecode);
        }

        /// <summary>
        /// Purpose : GetProtocolAndSite
        /// </summary>
        /// <param name="vStudyCode"></param>
        /// <returns></returns>
        public DataTable GetProtocolAndSiteByView(string vStudyCode)
        {
            // Both protocol-and-site lookups take only the study code; this one calls
            // GetProtocolAndSiteByView, while the next calls GetProtocolAndSite.
            return _pmsProductBatch.GetProtocolAndSiteByView(vStudyCode);
        }
        /// <summary>
        /// Purpose : GetProtocolAndSite
        /// </summary>
        /// <param name="vStudyCode"></param>
        /// <returns></returns>
        public DataTable GetProtocolAndSite(string vStudyCode)
        {
            return _pmsProductBatch.GetProtocolAndSite(vStudyCode);
        }

        /// <summary>
        /// Each of the id-based lookups that follow takes a single string id and calls a
        /// differently named data-layer method: GetProductBatchRepo,
        /// GetProductNameProductbatchRepo, GetProductBatchIDRepo and GetAuditTrailRepo.
        /// </summary>
        public DataTable GetAllProductBatchDataMaster(string id)
        {
            return _pmsProductBatch.GetProductBatchRepo(id);
        }

        public DataTable GetProductNameProductbatchMaster(string id)
        {
            return _pmsProductBatch.GetProductNameProductbatchRepo(id);
        }

        public DataTable GetProductBatchDataIDMaster(string id)
        {
            return _pmsProductBatch.GetProductBatchIDRepo(id);
        }

        public DataTable GetAuditTrailMaster(string id)
        {
            return _pmsProductBatch.GetAuditTrailRepo(id);
        }

        /// <summary>
        /// Returns the string from InsertDataPmsProductBatch as is; nothing here checks it.
        /// </summary>
        public string InsertPMSDataProductbatch(PmsProductBatchDTO ObjPmsProductbatch)
        {
            return _pmsProductBatch.InsertDataPmsProductBatch(ObjPmsProductbatch);
        }

        public DataTable StudyProductBatchDataForTransferRepo(ProductTransferDetail ObjProductTransferDetail)
        {
            return _pmsProductBatch.StudyProductBatchDataForTransferRepository(ObjProductTransferDetail);
        }

    }
}
