/*
 * Inserts user master data through a PmsUserMasterRepository held by this instance. The insert
 * returns a DataTable from the data layer rather than a string.
 */
using BusinessDTO_LCS;
using DatabaseOperation_LCS.Contract;
using System.Data;

namespace BusinessOperation_LCS.Repository
{
   public class PmsUserMasterRepo
    {
        private readonly PmsUserMasterRepository _ObjUserMasterRepo = new PmsUserMasterRepository();
            public DataTable InsertPmsUserMasterData(PmsUserMaster ObjPmsUserMaster)
        {
            return _ObjUserMasterRepo.InsertUserMasterData(ObjPmsUserMaster);
        }
    }
}
