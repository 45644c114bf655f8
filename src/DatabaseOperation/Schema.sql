-- The one schema of all three variants. An audited table T has T_History (LIKE T), filled on
-- insert and update by the shared trigger function Audit().
CREATE FUNCTION Audit() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('INSERT INTO %I SELECT ($1).*', TG_TABLE_NAME || '_history') USING NEW;
    RETURN NEW;
END $$;

-- Kits of a study product in a workspace: made by kit creation, inactive until kit activation.
CREATE TABLE StudyProductKitMst (
    nKitNo serial PRIMARY KEY,
    vWorkSpaceID varchar(50) NOT NULL,
    nProductNo int NOT NULL,
    vKitNo varchar(50) NOT NULL,
    nKitTypeNo int,
    nSiteNo int,
    cActiveFlag char(1) NOT NULL DEFAULT 'N',
    cAllocationFlag char(1) NOT NULL DEFAULT 'N',
    vRemarks text,
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);
CREATE TABLE StudyProductKitMst_History (LIKE StudyProductKitMst);
CREATE TRIGGER StudyProductKitMst_Audit AFTER INSERT OR UPDATE ON StudyProductKitMst FOR EACH ROW EXECUTE FUNCTION Audit();

-- Studies (projects), each one workspace.
CREATE TABLE StudyMst (
    vWorkSpaceID text PRIMARY KEY,
    vProjectNo text,
    nScopeNo int,
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);

CREATE TABLE ScopeMst (nScopeNo serial PRIMARY KEY, vScopeName text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE SiteMst (nSiteNo serial PRIMARY KEY, vSiteName text, nParentSiteNo int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE SponsorMst (nSponsorNo serial PRIMARY KEY, vSponsorName text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE UserActivity (nUserActivityNo serial PRIMARY KEY, iUserId int, vActivity text, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE OperationMst (nOperationNo serial PRIMARY KEY, vOperationName text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- The operations a role (user type) may do.
CREATE TABLE RoleOperationMatrix (vUserTypeCode text NOT NULL, nOperationNo int NOT NULL, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

CREATE TABLE ProductTypeMst (nProductTypeID serial PRIMARY KEY, vProductType text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE ProductTypeMst_History (LIKE ProductTypeMst);
CREATE TRIGGER ProductTypeMst_Audit AFTER INSERT OR UPDATE ON ProductTypeMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StatusOfStockMst (nStatusofStockID serial PRIMARY KEY, vStatusofStock text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StatusOfStockMst_History (LIKE StatusOfStockMst);
CREATE TRIGGER StatusOfStockMst_Audit AFTER INSERT OR UPDATE ON StatusOfStockMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE ReasonMst (nReasonNo serial PRIMARY KEY, nOperationNo int, vReasonDesc text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE ReasonMst_History (LIKE ReasonMst);
CREATE TRIGGER ReasonMst_Audit AFTER INSERT OR UPDATE ON ReasonMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StorageTypeMst (nStorageTypeNo serial PRIMARY KEY, vStorageType text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageTypeMst_History (LIKE StorageTypeMst);
CREATE TRIGGER StorageTypeMst_Audit AFTER INSERT OR UPDATE ON StorageTypeMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StorageLocationMst (nStorageLocationNo serial PRIMARY KEY, vLocationCode text, vLocationName text, nStorageTypeNo int, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageLocationMst_History (LIKE StorageLocationMst);
CREATE TRIGGER StorageLocationMst_Audit AFTER INSERT OR UPDATE ON StorageLocationMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StorageAreaMst (nStorageAreaNo serial PRIMARY KEY, nStorageLocationNo int, vStorageAreaName text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageAreaMst_History (LIKE StorageAreaMst);
CREATE TRIGGER StorageAreaMst_Audit AFTER INSERT OR UPDATE ON StorageAreaMst FOR EACH ROW EXECUTE FUNCTION Audit();
