-- The one schema of all three variants. An audited table T has T_History (LIKE T), filled on
-- insert and update by the shared trigger function Audit().
CREATE FUNCTION Audit() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('INSERT INTO %I SELECT ($1).*', TG_TABLE_NAME || '_history') USING NEW;
    RETURN NEW;
END $$;

-- Kits of a study product in a workspace, at head office (site 0) or a site: made by kit creation,
-- inactive until kit activation.
CREATE TABLE StudyProductKitMst (
    nKitNo serial PRIMARY KEY,
    vWorkSpaceID varchar(50) NOT NULL,
    nProductNo int NOT NULL,
    vKitNo varchar(50) NOT NULL,
    nKitTypeNo int,
    nSiteNo int NOT NULL DEFAULT 0,
    nTransactionNo int,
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
    vProjectType text,
    vParentWorkSpaceID text,
    iProjectManager int,
    iPrincipalInvestigator int,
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

CREATE TABLE StorageTypeMst (nStorageTypeNo serial PRIMARY KEY, vStorageType text, cFreezerFlag char(1) NOT NULL DEFAULT 'N', cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageTypeMst_History (LIKE StorageTypeMst);
CREATE TRIGGER StorageTypeMst_Audit AFTER INSERT OR UPDATE ON StorageTypeMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StorageLocationMst (nStorageLocationNo serial PRIMARY KEY, vLocationCode text, vLocationName text, nStorageTypeNo int, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageLocationMst_History (LIKE StorageLocationMst);
CREATE TRIGGER StorageLocationMst_Audit AFTER INSERT OR UPDATE ON StorageLocationMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StorageAreaMst (nStorageAreaNo serial PRIMARY KEY, nStorageLocationNo int, vStorageAreaName text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StorageAreaMst_History (LIKE StorageAreaMst);
CREATE TRIGGER StorageAreaMst_Audit AFTER INSERT OR UPDATE ON StorageAreaMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE UnitOfStockMst (nUnitofStockID serial PRIMARY KEY, vUnitofStock text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE UnitOfStockMst_History (LIKE UnitOfStockMst);
CREATE TRIGGER UnitOfStockMst_Audit AFTER INSERT OR UPDATE ON UnitOfStockMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE StudyProductMst (
    nProductNo serial PRIMARY KEY,
    vWorkSpaceID text NOT NULL,
    vProductName text,
    nProductTypeID int,
    nUnitofStockID int,
    cVerifiedFlag char(1) NOT NULL DEFAULT 'N',
    dApprovalDate timestamp,
    cActiveFlag char(1) NOT NULL DEFAULT 'Y',
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);
CREATE TABLE StudyProductMst_History (LIKE StudyProductMst);
CREATE TRIGGER StudyProductMst_Audit AFTER INSERT OR UPDATE ON StudyProductMst FOR EACH ROW EXECUTE FUNCTION Audit();

CREATE TABLE ProductBatchMst (nBatchNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, nProductNo int NOT NULL, vBatchLotNo text, dExpiryDate timestamp, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE ProductBatchMst_History (LIKE ProductBatchMst);
CREATE TRIGGER ProductBatchMst_Audit AFTER INSERT OR UPDATE ON ProductBatchMst FOR EACH ROW EXECUTE FUNCTION Audit();

-- One header per stock transaction (receipt, QA release, transfer, dispatch, dispense, return,
-- archive), with the QA and review workflow flags of the transaction.
CREATE TABLE ProductTransactionHdr (
    nTransactionNo serial PRIMARY KEY,
    vTransactionType text NOT NULL,
    vWorkSpaceID text NOT NULL,
    vToWorkSpaceID text,
    vRefDocNo text,
    vRemarks text,
    cQAFlag char(1) NOT NULL DEFAULT 'N',
    cReviewFlag char(1) NOT NULL DEFAULT 'N',
    cApprovedFlag char(1) NOT NULL DEFAULT 'N',
    cRejectedFlag char(1) NOT NULL DEFAULT 'N',
    iQABy int,
    iReviewBy int,
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);
CREATE TABLE ProductTransactionHdr_History (LIKE ProductTransactionHdr);
CREATE TRIGGER ProductTransactionHdr_Audit AFTER INSERT OR UPDATE ON ProductTransactionHdr FOR EACH ROW EXECUTE FUNCTION Audit();

-- How the goods of a transaction travelled.
CREATE TABLE ProductTransactionDtl (nTransactionDtlNo serial PRIMARY KEY, nTransactionNo int NOT NULL, nTransporterNo int, vTransportMode text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

-- The stock ledger: each row a quantity into (positive) or out of (negative) a storage location
-- for a product and batch. Every stock figure is summed from it.
CREATE TABLE StockLedger (
    nLedgerNo serial PRIMARY KEY,
    nTransactionNo int,
    vTransactionType text NOT NULL,
    vWorkSpaceID text NOT NULL,
    nProductNo int NOT NULL,
    nBatchNo int,
    nStorageLocationNo int NOT NULL,
    nQty numeric NOT NULL,
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);

-- Uploaded files, of a transaction or of a project and user.
CREATE TABLE DocumentMst (nDocumentNo serial PRIMARY KEY, vWorkSpaceID text, nTransactionNo int, vFileName text, vFilePath text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE VIEW StockOnHand AS
    SELECT vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, sum(nQty) AS nQty FROM StockLedger GROUP BY vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo;

-- Users of all variants, by user type (role), and the passwords they had.
CREATE TABLE UserMst (
    iUserId serial PRIMARY KEY,
    vUserName text UNIQUE,
    vPassword text,
    vUserTypeCode text,
    vMobileNo text,
    vEmailID text,
    vOTP text,
    dOTPOn timestamp,
    iFailureCount int NOT NULL DEFAULT 0,
    cBlockedFlag char(1) NOT NULL DEFAULT 'N',
    cActiveFlag char(1) NOT NULL DEFAULT 'Y',
    iModifyBy int,
    dModifyOn timestamp NOT NULL DEFAULT clock_timestamp()
);
CREATE TABLE PasswordHistory (iUserId int NOT NULL, vPassword text, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

-- The randomization list: the treatment behind each code.
CREATE TABLE Randomization (nRandomizationNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vRandomizationCode text, vTreatment text, cBlindedFlag char(1) NOT NULL DEFAULT 'N', nProductTypeID int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

CREATE TABLE SubjectMst (nSubjectNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vSubjectNo text, vRandomizationCode text, vStatus text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE SubjectMst_History (LIKE SubjectMst);
CREATE TRIGGER SubjectMst_Audit AFTER INSERT OR UPDATE ON SubjectMst FOR EACH ROW EXECUTE FUNCTION Audit();

-- A subject's visits, each with the kit allocated at it.
CREATE TABLE SubjectVisit (nSubjectVisitNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vSubjectNo text, iVisitNo int, vVisitName text, nKitNo int, cCancelFlag char(1) NOT NULL DEFAULT 'N', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

CREATE TABLE KitTypeMst (nKitTypeNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vKitTypeName text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StudyProductKitTypeMapping (vWorkSpaceID text NOT NULL, nProductNo int, nKitTypeNo int, iQty int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- The visit schedule: how many kits of which type a subject gets at each visit.
CREATE TABLE KitDispensingDtl (vWorkSpaceID text NOT NULL, iVisitNo int, vVisitName text, nKitTypeNo int, iKitQty int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

CREATE TABLE StudyProductDesign (nDesignNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vTreatment text, nProductNo int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE StudyProductMinInventory (vWorkSpaceID text NOT NULL, nProductNo int, nSiteNo int, nMinQty numeric, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE TreatmentTypeMapping (nMappingNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vTreatment text, nProductTypeID int, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE TreatmentTypeMapping_History (LIKE TreatmentTypeMapping);
CREATE TRIGGER TreatmentTypeMapping_Audit AFTER INSERT OR UPDATE ON TreatmentTypeMapping FOR EACH ROW EXECUTE FUNCTION Audit();
-- The user types that may see a table's study product data.
CREATE TABLE StudyProductViewUserType (vTableName text NOT NULL, vUserTypeCode text NOT NULL, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- The dosing plan: what a treatment takes at each period, day and dose.
CREATE TABLE DosingDetail (vWorkSpaceID text NOT NULL, vTreatment text, iPeriod int, iDayNo int, iDoseNo int, nProductNo int, nQty numeric, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- Product labels, at head office (site 0) or at a site.
CREATE TABLE StudyProductLabel (nLabelNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, nProductNo int, nBatchNo int, vLabelNo text, nSiteNo int NOT NULL DEFAULT 0, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());

CREATE TABLE UserLoginDetails (nLoginNo serial PRIMARY KEY, iUserId int, vIPAddress text, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- What a user may do on a storage location.
CREATE TABLE UserRights (nUserRightsNo serial PRIMARY KEY, iUserNo int NOT NULL, nStorageLocationNo int NOT NULL, cViewFlag char(1), cEditFlag char(1), iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
-- The menu items of a profile (user type).
CREATE TABLE ProfileMenu (vUserTypeCode text NOT NULL, vMenuName text, iSeqNo int);
CREATE TABLE PeriodMst (iPeriod int PRIMARY KEY, vPeriodName text);
CREATE TABLE ClientMst (nClientNo serial PRIMARY KEY, vClientName text, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE TransporterMst (nTransporterNo serial PRIMARY KEY, vTransporterName text, vContactNo text, cActiveFlag char(1) NOT NULL DEFAULT 'Y', iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
CREATE TABLE TransporterMst_History (LIKE TransporterMst);
CREATE TRIGGER TransporterMst_Audit AFTER INSERT OR UPDATE ON TransporterMst FOR EACH ROW EXECUTE FUNCTION Audit();
CREATE VIEW View_ProtocolAndSite AS
    SELECT p.vProjectNo AS vProtocolNo, s.vWorkSpaceID, s.vProjectNo FROM StudyMst p JOIN StudyMst s ON s.vParentWorkSpaceID = p.vWorkSpaceID;
CREATE TABLE DocTypeMst (nDocTypeNo serial PRIMARY KEY, vDocType text);
-- Who gets an e-mail when an operation happens in a workspace.
CREATE TABLE EmailSetup (vWorkSpaceID text NOT NULL, vOperation text NOT NULL, iUserId int NOT NULL, iModifyBy int, dModifyOn timestamp NOT NULL DEFAULT clock_timestamp());
