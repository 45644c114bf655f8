/*
 * Forwards the single product return write to a PmsProductReturnRepository created in the
 * constructor, passing the ProductReceiptSelectioNData DTO through without checks and returning
 * its string result unchanged.
 */
using BusinessDTO_ELROLIA;
using DatabaseOperation_ELROLIA.Contract;


namespace BusinessOperation_ELROLIA.Repository
{
    public class PmsProductReturnMasterRepo
    {
        private PmsProductReturnRepository _pmsProductReturn;

        public PmsProductReturnMasterRepo()
        {
            _pmsProductReturn = new PmsProductReturnRepository();
        }

        public string InsertPmsProductReturnDtlQA(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return _pmsProductReturn.InsertPmsProductReturnDtlQA(ProductReceiptSelectioNData);
        }
    }
}
