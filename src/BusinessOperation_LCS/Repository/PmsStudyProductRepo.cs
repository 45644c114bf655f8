using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;
using System.Collections.Generic;

namespace BusinessOperation_LCS.Repository
{
    /// <summary>
    /// Study product, sponsor and transfer lookups all go through one PmsStudyPrdctRepository; each
    /// call's result comes back as is.
    /// </summary>
    public class PmsStudyProductRepo
    {
        private PmsStudyPrdctRepository _ObjStudyPrdctRepo;
        public PmsStudyProductRepo()
        {
            this._ObjStudyPrdctRepo = new PmsStudyPrdctRepository();
        }
        /// <summary>
        /// Takes a string id, whereas the audit trail, by-id and verification methods take an int.
        /// </summary>
        public DataTable GetAllStudyProductData(string id)
        {
            DataTable DtStudyProductDetails = _ObjStudyPrdctRepo.GetStudyProduct(id);

            return DtStudyProductDetails;
        }
        public string InsertPmsStudyProductData(PmsStudyProductDTO ObjpmsStudyPrdct)
        {
            var strMsg = _ObjStudyPrdctRepo.InsertStudyProductData(ObjpmsStudyPrdct);
            return strMsg;
        }
        public IEnumerable<CProjectNo> GetProjectNoList()
        {
            return _ObjStudyPrdctRepo.GetProjectNo();
        }

        /// <summary>
        /// Returns a sequence, not a DataTable, unlike most other methods here; its contents are
        /// left exactly as the data layer gives them.
        /// </summary>
        public IEnumerable<PmsStudyProductDTO> GetStudyProductAuditTrailData(int id)
        {
            return _ObjStudyPrdctRepo.GetStudyProductAuditTrail(id);
        }


        public IEnumerable<PmsStudyProductDTO> GetStudyProductDataById(int id)
        {
            return _ObjStudyPrdctRepo.GetStudyProductById(id);
        }

        public string EditPmsStudyProductData(PmsStudyProductDTO ObjpmsStudyPrdct)
        {
            var strMsg = _ObjStudyPrdctRepo.PostEditStudyProduct(ObjpmsStudyPrdct);
            return strMsg;
        }

        public DataTable GetSponsorNameRepo()
        {
            DataTable DtSponsortName = _ObjStudyPrdctRepo.GetSponsorNameRepository();
            return DtSponsortName;
        }

        /// <summary>
        /// Transfer details are fetched through the study product data layer, with the whole
        /// ProductTransferDetail passed as the filter.
        /// </summary>
        public DataTable ProductTransferDetailRepo(ProductTransferDetail ObjProductTransferDetail)
        {
            DataTable dtProductTransferDetail = _ObjStudyPrdctRepo.ProductTransferDetailRepository(ObjProductTransferDetail);
            return dtProductTransferDetail;
        }

        /// <summary>
        /// Takes the same ProductTransferDetail type as ProductTransferDetailRepo but calls a
        /// different data-layer method.
        /// </summary>
        public DataTable StudyProductDataForTransferRepo(ProductTransferDetail ObjProductTransferDetail)
        {
            DataTable dtProductTransferDetail = _ObjStudyPrdctRepo.StudyProductDataForTransferRepository(ObjProductTransferDetail);
            return dtProductTransferDetail;
        }

        public System.Data.DataTable GetApprovalDateRepository(PmsStudyProductDTO _StudyProduct)
        {
            DataTable dt = _ObjStudyPrdctRepo.GetApprovalDateRepository(_StudyProduct);

            return dt;
        }

        /// <summary>
        /// Passes the whole DTO on; whatever the result holds is set by the data layer alone.
        /// </summary>
        public DataTable GetStudyProductAuditTrailColor(PmsStudyProductDTO _StudyProduct)
        {
            DataTable DtColorType = _ObjStudyPrdctRepo.GetStudyProductAuditTrailColor(_StudyProduct);

            return DtColorType;
        }

        /// <summary>
        /// Returns the data layer's verification string without reading it.
        /// </summary>
        public string GetStudyProductVerification(int id)
        {
          string strVerify=  _ObjStudyPrdctRepo.GetStudyProductVerification(id);
            return strVerify;
        }
    }
}
