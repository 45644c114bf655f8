
/*
 * Plain property holders for master records, with no logic of their own. Unset int fields stay 0,
 * and unset strings and arrays stay null; DbHelper sends a null parameter to SQL as NULL.
 * PmsReasonMstDTO and PmsStorageAreaDTO also exist in BusinessDTO_LCS, each with a single property
 * there, so a file that imports both namespaces must qualify these names to compile.
 */
namespace BusinessDTO_ELROLIA
{
    public class ProductTypeDTO
    {
        public int nProductTypeID { get; set; }
        public string vProductType { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class StatusOfStockDTO
    {
        public int nStatusofStockID { get; set; }
        public string vStatusofStock { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsReasonMstDTO
    {
        public int nReasonNo { get; set; }
        public int nOperationNo { get; set; }
        public string vReasonDesc { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsStorageAreaDTO
    {
        public int nStorageAreaNo { get; set; }
        public int nStorageLocationNo { get; set; }
        public string vStorageAreaName { get; set; }
        public string cActiveFlag { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsScopeMasterDTO
    {
        public int nScopeNo { get; set; }
        public string vScopeName { get; set; }
        public string vWorkSpaceID { get; set; }
        public int iModifyBy { get; set; }
    }

    public class PmsSiteMasterDTO
    {
        public int nSiteNo { get; set; }
        public string vSiteName { get; set; }
        /// <summary>
        /// As a non-nullable int, nParentSiteNo reads 0 when unset and cannot hold SQL NULL. If
        /// rows are read with DbHelper.List, a NULL column is skipped and the property stays 0.
        /// </summary>
        public int nParentSiteNo { get; set; }
        public int iModifyBy { get; set; }
    }

    /// <summary>
    /// BusinessDTO_LCS has a same-shaped PmsGetUserActivity without the underscore. The two are
    /// distinct types and do not convert into each other.
    /// </summary>
    public class PmsGet_UserActivity
    {
        public int iUserId { get; set; }
    }

    public class PmsSave_UserActivity
    {
        public int iUserId { get; set; }
        public string vActivity { get; set; }
    }

    public class PmsSponserMasterDTO
    {
        public string vSponsorName { get; set; }
        public int iModifyBy { get; set; }
    }

    /// <summary>
    /// nOperationNo is an int[] here, not one number as in PmsReasonMstDTO. It stays null until
    /// assigned, so looping over it unset throws NullReferenceException.
    /// </summary>
    public class PmsRoleOperationMatrixDTO
    {
        public string vUserTypeCode { get; set; }
        public int[] nOperationNo { get; set; }
        public int iModifyBy { get; set; }
    }
}
