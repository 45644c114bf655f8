/*
 * Forwards unit of stock saves, lookups and audit queries to a PmsUnitofStockRepository created in
 * the constructor, and returns its results unchanged.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsUnitofStockMasterRepo
    {
        private PmsUnitofStockRepository _PmsUnitofStockRepository;
        public PmsUnitofStockMasterRepo()
        {
            this._PmsUnitofStockRepository = new PmsUnitofStockRepository();
        }

        public string InsertEditUnitofStock(UnitofStockDTO _UnitofStockDTO)
        {

           return _PmsUnitofStockRepository.InsertEditUnitofStockMasterRepo(_UnitofStockDTO);

        }
        /// <summary>
        /// The lookup takes a whole UnitofStockDTO and hands it on as given, unlike the audit
        /// query, which takes a string id.
        /// </summary>
        public DataTable GetUnitofStockRepository(UnitofStockDTO _UnitofStockDTO)
        {
            return _PmsUnitofStockRepository.GetUnitofStockRepo(_UnitofStockDTO);
        }

        public DataTable GetUnitofStockAuditMasterRepo(string nUnitofStockID)
        {
            return _PmsUnitofStockRepository.GetUnitofStockAuditRepo(nUnitofStockID);
        }

    }
}
