/*
 * Wraps a PmsDocumentRepository, built per instance, for file upload and file lookup, and returns
 * its results unchanged. The wrapper names differ from the data-layer methods they call,
 * FileUploadRepo and GetFileNameProjectWise, which matters when tracing a call.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;


namespace BusinessOperation_LCS.Repository
{
    public class PmsDocumentMasterRepo
    {
        private PmsDocumentRepository _PmsDocumentRepo;

        public PmsDocumentMasterRepo()
        {
            _PmsDocumentRepo = new PmsDocumentRepository();
        }

        public string FileUploadMasterRepo(GeneralDTO ObjGeneralDTO)
        {
            return _PmsDocumentRepo.FileUploadRepo(ObjGeneralDTO);
        }

        public DataTable GetFilePathMasterRepo(string id, string UserId)
        {
            return _PmsDocumentRepo.GetFileNameProjectWise(id, UserId);
        }
    }
}
