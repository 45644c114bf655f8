/*
 * Forwards status of stock insert/edit, lookup and audit calls to one PmsStatusofStockRepository
 * created in the constructor, returning each result unchanged.
 */
using DatabaseOperation_ELROLIA.Contract;
using System.Data;
using BusinessDTO_ELROLIA;

namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsStatusofStockMasterRepo
    {
        private PmsStatusofStockRepository _PmsStatusofStockRepository;
        public PmsStatusofStockMasterRepo()
        {
            _PmsStatusofStockRepository = new PmsStatusofStockRepository();
        }

        public string InsertEditStatusofStock(StatusOfStockDTO _StatusOfStockDTO)
        {
            return _PmsStatusofStockRepository.InsertEditStatusofStockMasterRepo(_StatusOfStockDTO);
        }

        public DataTable GetStatusofStockRepository(StatusOfStockDTO _StatusOfStockDTO)
        {
            return _PmsStatusofStockRepository.GetStatusofStockRepo(_StatusOfStockDTO);
        }
        /// <summary>
        /// nStatusofStockID arrives as a string and goes to the audit lookup without parsing, so
        /// this method accepts any text, including an empty one.
        /// </summary>
        public DataTable GetStatusofStockAuditMasterRepo(string nStatusofStockID)
        {
            return _PmsStatusofStockRepository.GetStatusofStockAuditRepo(nStatusofStockID);
        }
    }
}
