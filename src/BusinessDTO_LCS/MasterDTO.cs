/*
 * Property holders for LCS users, login, user rights per storage location, and master records such
 * as storage types and locations, units, transporters, operations, clients and studies. The
 * example builds a PmsStorageTypeDTO and a PmsStorageLocationDTO with their keys left at 0 and
 * saves them through the storage repositories. Each insert returns the new key as text. The
 * location's nStorageTypeNo is then the parsed key of the type, so the type has to be saved first.
 */
namespace BusinessDTO_LCS
{
    public class PmsUserMaster
    {
        public string vUserName { get; set; }
        public string vPassword { get; set; }
        public string vUserTypeCode { get; set; }
        public string vMobileNo { get; set; }
        public string vEmailID { get; set; }
        public int iModifyBy { get; set; }
    }

    public class LoginDetails
    {
        public string vUserName { get; set; }
        public string vPassword { get; set; }
        public string vOTP { get; set; }
        public string vIPAddress { get; set; }
    }

    public class ChangePasswordData
    {
        public int iUserId { get; set; }
        public string vOldPassword { get; set; }
        public string vNewPassword { get; set; }
    }

    public class PmsStorageLocationDTO
    {
        /// <summary>
        /// The example leaves this at 0 for the insert. It then sets it from int.Parse of the
        /// returned key text and passes it to the audit query. int.Parse throws FormatException if
        /// that text is empty.
        /// </summary>
        public int nStorageLocationNo { get; set; }
        public string vLocationCode { get; set; }
        public string vLocationName { get; set; }
        /// <summary>
        /// The example fills this from the storage type's returned key, so it points at a type that
        /// already exists.
        /// </summary>
        public int nStorageTypeNo { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class UserList
    {
        public int iUserId { get; set; }
        public string vUserName { get; set; }
    }

    /// <summary>
    /// cViewFlag and cEditFlag are strings. Elsewhere the shown code writes and compares c-flags as
    /// 'Y' and 'N', for example cActiveFlag = 'Y' on kit activation.
    /// </summary>
    public class UserRights
    {
        public int nUserRightsNo { get; set; }
        public int iUserNo { get; set; }
        public int nStorageLocationNo { get; set; }
        public string cViewFlag { get; set; }
        public string cEditFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsStorageTypeDTO
    {
        /// <summary>
        /// The example leaves this at 0. InsertEditStorageType hands back the new key as text, and
        /// the example parses it.
        /// </summary>
        public int nStorageTypeNo { get; set; }
        public string vStorageType { get; set; }
        public string cFreezerFlag { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class UnitofStockDTO
    {
        public int nUnitofStockID { get; set; }
        public string vUnitofStock { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsTransporterDTO
    {
        public int nTransporterNo { get; set; }
        public string vTransporterName { get; set; }
        public string vContactNo { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsOperationMasterDTO
    {
        public int nOperationNo { get; set; }
        public string vOperationName { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsClientMasterDTO
    {
        public string vClientName { get; set; }
        public int iModifyBy { get; set; }
    }

    /// <summary>
    /// This type shares its name with a one-property type in BusinessDTO_ELROLIA. iProjectManager
    /// and iPrincipalInvestigator are ints that read 0 when unset.
    /// </summary>
    public class PmsStudyMasterDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vProjectNo { get; set; }
        public string vProjectType { get; set; }
        public string vParentWorkSpaceID { get; set; }
        public int iProjectManager { get; set; }
        public int iPrincipalInvestigator { get; set; }
        public int iModifyBy { get; set; }
    }

    /// <summary>
    /// BusinessDTO_ELROLIA has a same-shaped PmsGet_UserActivity, which is a separate type.
    /// </summary>
    public class PmsGetUserActivity
    {
        public int iUserId { get; set; }
    }

    /// <summary>
    /// This version adds file name, path and user. The BusinessDTO_ELROLIA GeneralDTO carries only
    /// vWorkSpaceID.
    /// </summary>
    public class GeneralDTO
    {
        public string vWorkSpaceID { get; set; }
        public string vFileName { get; set; }
        public string vFilePath { get; set; }
        public int iModifyBy { get; set; }
    }
}
