using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    /// <summary>
    /// Forwards insert/edit, listing and audit calls for stock status to
    /// PmsStatusofStockRepository.
    /// </summary>
    public class PmsStatusofStockMasterRepo
    {
        private PmsStatusofStockRepository _PmsStatusofStockRepository;
        public PmsStatusofStockMasterRepo()
        {
            _PmsStatusofStockRepository = new PmsStatusofStockRepository();
        }

        /// <summary>
        /// Insert and edit share one call; the DTO decides which happens.
        /// </summary>
        public string InsertEditStatusofStock(StatusOfStockDTO _StatusOfStockDTO)
        {
            string result = _PmsStatusofStockRepository.InsertEditStatusofStockMasterRepo(_StatusOfStockDTO);
            return result;
        }

        public DataTable GetStatusofStockRepository(StatusOfStockDTO _StatusOfStockDTO)
        {
            DataTable ObjDataTable = _PmsStatusofStockRepository.GetStatusofStockRepo(_StatusOfStockDTO);
            return ObjDataTable;
        }
        /// <summary>
        /// The status ID goes to the data layer as a string.
        /// </summary>
        public DataTable GetStatusofStockAuditMasterRepo(string nStatusofStockID)
        {
            DataTable ObjDataTable = _PmsStatusofStockRepository.GetStatusofStockAuditRepo(nStatusofStockID);
            return ObjDataTable;
        }
    }
}
