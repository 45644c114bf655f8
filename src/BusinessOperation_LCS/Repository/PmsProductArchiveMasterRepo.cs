/*
 * Each instance builds a PmsProductArchiveRepository in its constructor and holds it in a private
 * field, declaring no other members.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;

namespace BusinessOperation_LCS.Repository
{
    public class PmsProductArchiveMasterRepo
    {

        private PmsProductArchiveRepository _pmsProductArchiveGetData;

        public PmsProductArchiveMasterRepo()
        {
            _pmsProductArchiveGetData = new PmsProductArchiveRepository();
        }


    }
}
