/*
 * Saves a study master record by handing the DTO to a PmsStudyMasterRepository created with the
 * instance and returning its string reply.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;

namespace BusinessOperation_LCS.Repository
{
    public class PmsStudyMasterRepo
    {
        private readonly PmsStudyMasterRepository _ObjPmsStudyMasterRepository = new PmsStudyMasterRepository();
        public string save_StudyMaster (PmsStudyMasterDTO ObjPmsStudyMasterDTO) {
            return _ObjPmsStudyMasterRepository.save_StudyMaster(ObjPmsStudyMasterDTO);
        }
    }
}
