/*
 * Keeps the status-of-stock master. One method saves a row through DbHelper.Save keyed on
 * nStatusofStockID, one lists rows with a given active flag sorted by name, and one reads a row's
 * audit history by key.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsStatusofStockRepository
    {
        public string InsertEditStatusofStockMasterRepo(StatusOfStockDTO _StatusOfStockDTO)
        {
            return DbHelper.Save("StatusOfStockMst", "nStatusofStockID", _StatusOfStockDTO.nStatusofStockID, "vStatusofStock,cActiveFlag,iModifyBy",
                _StatusOfStockDTO.vStatusofStock, _StatusOfStockDTO.cActiveFlag, _StatusOfStockDTO.iModifyBy);
        }

        public DataTable GetStatusofStockRepo(StatusOfStockDTO _StatusOfStockDTO)
        {
            // Only rows whose cActiveFlag equals the DTO's flag come back, so active and inactive
            // lists need separate calls.
            return DbHelper.Table("SELECT * FROM StatusOfStockMst WHERE cActiveFlag = $1 ORDER BY vStatusofStock", _StatusOfStockDTO.cActiveFlag);
        }

        public DataTable GetStatusofStockAuditRepo(string nStatusofStockID)
        {
            return DbHelper.Audit("StatusOfStockMst", "nStatusofStockID", nStatusofStockID);
        }
    }
}
