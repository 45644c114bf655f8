/*
 * Hands the QA step for product returns to PmsProductReceiptRepository.Workflow, with a filter on
 * 'Return' transactions and a SET fragment that marks QA done.
 */
using BusinessDTO_ELROLIA;

namespace DatabaseOperation_ELROLIA.Contract
{
    public class PmsProductReturnRepository
    {
        public string InsertPmsProductReturnDtlQA(ProductReceiptSelectioNData ProductReceiptSelectioNData)
        {
            return PmsProductReceiptRepository.Workflow("AND vTransactionType = 'Return'", "cQAFlag = 'Y', iQABy = $3", ProductReceiptSelectioNData.nTransactionNo, ProductReceiptSelectioNData.vRemarks, ProductReceiptSelectioNData.iModifyBy);
        }
    }
}
