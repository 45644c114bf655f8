/*
 * Groups small repositories for users, passwords, activity, periods, operations, clients, studies
 * and documents. Simple masters go through DbHelper.Save; the rest run one parameterised statement
 * through DbHelper and return the affected rows.
 */
using BusinessDTO_LCS;
using DatabaseOperation.Contract;
using System.Data;

namespace DatabaseOperation_LCS.Contract
{
    public class PmsUserMasterRepository
    {
        public DataTable InsertUserMasterData(PmsUserMaster user)
        {
            // RETURNING * returns the new user row as a one-row table.
            return DbHelper.Table("INSERT INTO UserMst (vUserName, vPassword, vUserTypeCode, vMobileNo, vEmailID, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6) RETURNING *",
                user.vUserName, user.vPassword, user.vUserTypeCode, user.vMobileNo, user.vEmailID, user.iModifyBy);
        }
    }

    public class PmsChangePwd
    {
        public DataSet Insert_ChangePassword(ChangePasswordData password)
        {
            // Both statements test the user id and the old password, so a wrong old password
            // changes nothing and returns no rows. The CTE sees the row as it was before the
            // update, so the history gets the old password.
            return DbHelper.Set(@"WITH old AS (INSERT INTO PasswordHistory (iUserId, vPassword) SELECT iUserId, vPassword FROM UserMst WHERE iUserId = $1 AND vPassword = $2)
                UPDATE UserMst SET vPassword = $3, dModifyOn = clock_timestamp() WHERE iUserId = $1 AND vPassword = $2 RETURNING iUserId, vUserName", password.iUserId, password.vOldPassword, password.vNewPassword);
        }
    }

    public class PmsUserActivity
    {
        public DataTable Get_UserActivity(PmsGetUserActivity activity)
        {
            // Newest activity first.
            return DbHelper.Table("SELECT * FROM UserActivity WHERE iUserId = $1 ORDER BY dModifyOn DESC", activity.iUserId);
        }
    }

    public class PmsPeriodReporsitory
    {
        public DataTable GetAllPmsPeriod()
        {
            return DbHelper.Table("SELECT * FROM PeriodMst ORDER BY iPeriod");
        }
    }

    public class PmsOperationMasterRepository
    {
        public string save_OperationMaster(PmsOperationMasterDTO operation)
        {
            return DbHelper.Save("OperationMst", "nOperationNo", operation.nOperationNo, "vOperationName,cActiveFlag,iModifyBy", operation.vOperationName, operation.cActiveFlag, operation.iModifyBy);
        }
    }

    public class PmsClientMasterRepository
    {
        public string InsertDataClientMaster(PmsClientMasterDTO client)
        {
            return DbHelper.Save("ClientMst", "nClientNo", 0, "vClientName,iModifyBy", client.vClientName, client.iModifyBy);
        }
    }

    public class PmsStudyMasterRepository
    {
        public string save_StudyMaster(PmsStudyMasterDTO study)
        {
            // Upserts on vWorkSpaceID: a new workspace is inserted, while an existing one has its
            // other fields and dModifyOn overwritten. The workspace id is returned either way.
            return (string)DbHelper.Scalar(@"INSERT INTO StudyMst (vWorkSpaceID, vProjectNo, vProjectType, vParentWorkSpaceID, iProjectManager, iPrincipalInvestigator, iModifyBy) VALUES ($1, $2, $3, $4, $5, $6, $7)
                ON CONFLICT (vWorkSpaceID) DO UPDATE SET vProjectNo = $2, vProjectType = $3, vParentWorkSpaceID = $4, iProjectManager = $5, iPrincipalInvestigator = $6, iModifyBy = $7, dModifyOn = clock_timestamp() RETURNING vWorkSpaceID",
                study.vWorkSpaceID, study.vProjectNo, study.vProjectType, study.vParentWorkSpaceID, study.iProjectManager, study.iPrincipalInvestigator, study.iModifyBy);
        }
    }

    public class PmsDocumentRepository
    {
        public string FileUploadRepo(GeneralDTO file)
        {
            // Key value 0 is passed, as in the client and sponsor saves.
            return DbHelper.Save("DocumentMst", "nDocumentNo", 0, "vWorkSpaceID,vFileName,vFilePath,iModifyBy", file.vWorkSpaceID, file.vFileName, file.vFilePath, file.iModifyBy);
        }

        public DataTable GetFileNameProjectWise(string id, string UserId)
        {
            // UserId is cast to int and matched to iModifyBy, so only that user's uploads in the
            // workspace appear.
            return DbHelper.Table("SELECT * FROM DocumentMst WHERE vWorkSpaceID = $1 AND iModifyBy = $2::int ORDER BY nDocumentNo", id, UserId);
        }
    }

    public class PmsProductArchiveRepository
    {
    }
}
