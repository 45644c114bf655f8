/*
 * Wraps a PmsStudyPrdctRepository created in the constructor and forwards to it study product
 * reads, inserts, edits, audit trail queries, approval dates and product transfer lookups. Every
 * method returns the data-layer result unchanged, whether a DataTable, a typed list or a string.
 * None adds validation or error handling.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;
using System.Collections.Generic;

namespace BusinessOperation_LCS.Repository
{
    public class PmsStudyProductRepo
    {
        private PmsStudyPrdctRepository _ObjStudyPrdctRepo;
        public PmsStudyProductRepo()
        {
            this._ObjStudyPrdctRepo = new PmsStudyPrdctRepository();
        }
        /// <summary>
        /// Takes the id as a string, while the by-id, audit trail and verification methods below
        /// take an int, so callers must convert to match.
        /// </summary>
        public DataTable GetAllStudyProductData(string id)
        {
            return _ObjStudyPrdctRepo.GetStudyProduct(id);
        }
        public string InsertPmsStudyProductData(PmsStudyProductDTO ObjpmsStudyPrdct)
        {
            return _ObjStudyPrdctRepo.InsertStudyProductData(ObjpmsStudyPrdct);
        }
        public IEnumerable<CProjectNo> GetProjectNoList()
        {
            return _ObjStudyPrdctRepo.GetProjectNo();
        }

        public IEnumerable<PmsStudyProductDTO> GetStudyProductAuditTrailData(int id)
        {
            return _ObjStudyPrdctRepo.GetStudyProductAuditTrail(id);
        }


        /// <summary>
        /// Returns a sequence rather than a single DTO, so a caller that expects one record must
        /// pick it from the result.
        /// </summary>
        public IEnumerable<PmsStudyProductDTO> GetStudyProductDataById(int id)
        {
            return _ObjStudyPrdctRepo.GetStudyProductById(id);
        }

        public string EditPmsStudyProductData(PmsStudyProductDTO ObjpmsStudyPrdct)
        {
            return _ObjStudyPrdctRepo.PostEditStudyProduct(ObjpmsStudyPrdct);
        }

        public DataTable GetSponsorNameRepo()
        {
            return _ObjStudyPrdctRepo.GetSponsorNameRepository();
        }

        /// <summary>
        /// This and the next method take the same ProductTransferDetail argument but call different
        /// data-layer methods.
        /// </summary>
        public DataTable ProductTransferDetailRepo(ProductTransferDetail ObjProductTransferDetail)
        {
            return _ObjStudyPrdctRepo.ProductTransferDetailRepository(ObjProductTransferDetail);
        }

        public DataTable StudyProductDataForTransferRepo(ProductTransferDetail ObjProductTransferDetail)
        {
            return _ObjStudyPrdctRepo.StudyProductDataForTransferRepository(ObjProductTransferDetail);
        }

        public System.Data.DataTable GetApprovalDateRepository(PmsStudyProductDTO _StudyProduct)
        {
            return _ObjStudyPrdctRepo.GetApprovalDateRepository(_StudyProduct);
        }

        public DataTable GetStudyProductAuditTrailColor(PmsStudyProductDTO _StudyProduct)
        {
            return _ObjStudyPrdctRepo.GetStudyProductAuditTrailColor(_StudyProduct);
        }

        /// <summary>
        /// The int id is passed through, and the data layer's string reply is returned as is.
        /// </summary>
        public string GetStudyProductVerification(int id)
        {
            return _ObjStudyPrdctRepo.GetStudyProductVerification(id);
        }
    }
}
