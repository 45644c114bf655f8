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
