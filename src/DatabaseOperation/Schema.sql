-- The one schema of all three variants.
CREATE DOMAIN ModifyOn AS timestamp NOT NULL DEFAULT clock_timestamp();
CREATE DOMAIN FlagY AS char(1) NOT NULL DEFAULT 'Y';
CREATE DOMAIN FlagN AS char(1) NOT NULL DEFAULT 'N';

CREATE FUNCTION Audit() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('INSERT INTO %I SELECT ($1).*', TG_TABLE_NAME || '_history') USING NEW;
    RETURN NEW;
END $$;

-- Kits, at head office (site 0) or a site: made by kit creation, inactive until kit activation.
CREATE TABLE StudyProductKitMst (nKitNo serial PRIMARY KEY, vWorkSpaceID varchar(50) NOT NULL, nProductNo int NOT NULL, vKitNo varchar(50) NOT NULL, nKitTypeNo int, nSiteNo int NOT NULL DEFAULT 0, nTransactionNo int, cActiveFlag FlagN, cAllocationFlag FlagN, vRemarks text, iModifyBy int, dModifyOn ModifyOn);

-- Studies (projects), each one workspace.
CREATE TABLE StudyMst (vWorkSpaceID text PRIMARY KEY, vProjectNo text, vProjectType text, vParentWorkSpaceID text, iProjectManager int, iPrincipalInvestigator int, nScopeNo int, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE ScopeMst (nScopeNo serial PRIMARY KEY, vScopeName text, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE SiteMst (nSiteNo serial PRIMARY KEY, vSiteName text, nParentSiteNo int, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE SponsorMst (nSponsorNo serial PRIMARY KEY, vSponsorName text, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE UserActivity (nUserActivityNo serial PRIMARY KEY, iUserId int, vActivity text, dModifyOn ModifyOn);
CREATE TABLE OperationMst (nOperationNo serial PRIMARY KEY, vOperationName text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);
-- The operations a role (user type) may do.
CREATE TABLE RoleOperationMatrix (vUserTypeCode text NOT NULL, nOperationNo int NOT NULL, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE ProductTypeMst (nProductTypeID serial PRIMARY KEY, vProductType text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StatusOfStockMst (nStatusofStockID serial PRIMARY KEY, vStatusofStock text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE ReasonMst (nReasonNo serial PRIMARY KEY, nOperationNo int, vReasonDesc text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StorageTypeMst (nStorageTypeNo serial PRIMARY KEY, vStorageType text, cFreezerFlag FlagN, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StorageLocationMst (nStorageLocationNo serial PRIMARY KEY, vLocationCode text, vLocationName text, nStorageTypeNo int, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StorageAreaMst (nStorageAreaNo serial PRIMARY KEY, nStorageLocationNo int, vStorageAreaName text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE UnitOfStockMst (nUnitofStockID serial PRIMARY KEY, vUnitofStock text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StudyProductMst (nProductNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vProductName text, nProductTypeID int, nUnitofStockID int, cVerifiedFlag FlagN, dApprovalDate timestamp, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE ProductBatchMst (nBatchNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, nProductNo int NOT NULL, vBatchLotNo text, dExpiryDate timestamp, iModifyBy int, dModifyOn ModifyOn);

-- One header per stock transaction (receipt, QA release, transfer, dispatch, ...) with its QA flags.
CREATE TABLE ProductTransactionHdr (nTransactionNo serial PRIMARY KEY, vTransactionType text NOT NULL, vWorkSpaceID text NOT NULL, vToWorkSpaceID text, vRefDocNo text, vRemarks text, cQAFlag FlagN, cReviewFlag FlagN, cApprovedFlag FlagN, cRejectedFlag FlagN, iQABy int, iReviewBy int, iModifyBy int, dModifyOn ModifyOn);

-- How the goods of a transaction travelled.
CREATE TABLE ProductTransactionDtl (nTransactionDtlNo serial PRIMARY KEY, nTransactionNo int NOT NULL, nTransporterNo int, vTransportMode text, iModifyBy int, dModifyOn ModifyOn);

-- The stock ledger: quantities into (+) or out of (-) a location. Every stock figure is summed from it.
CREATE TABLE StockLedger (nLedgerNo serial PRIMARY KEY, nTransactionNo int, vTransactionType text NOT NULL, vWorkSpaceID text NOT NULL, nProductNo int NOT NULL, nBatchNo int, nStorageLocationNo int NOT NULL, nQty numeric NOT NULL, iModifyBy int, dModifyOn ModifyOn);

-- Uploaded files, of a transaction or of a project and user.
CREATE TABLE DocumentMst (nDocumentNo serial PRIMARY KEY, vWorkSpaceID text, nTransactionNo int, vFileName text, vFilePath text, iModifyBy int, dModifyOn ModifyOn);
CREATE VIEW StockOnHand AS
    SELECT vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo, sum(nQty) AS nQty FROM StockLedger GROUP BY vWorkSpaceID, nProductNo, nBatchNo, nStorageLocationNo;

-- Users of all variants, by user type (role), and the passwords they had.
CREATE TABLE UserMst (iUserId serial PRIMARY KEY, vUserName text UNIQUE, vPassword text, vUserTypeCode text, vMobileNo text, vEmailID text, vOTP text, dOTPOn timestamp, iFailureCount int NOT NULL DEFAULT 0, cBlockedFlag FlagN, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE PasswordHistory (iUserId int NOT NULL, vPassword text, dModifyOn ModifyOn);

-- The randomization list: the treatment behind each code.
CREATE TABLE Randomization (nRandomizationNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vRandomizationCode text, vTreatment text, cBlindedFlag FlagN, nProductTypeID int, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE SubjectMst (nSubjectNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vSubjectNo text, vRandomizationCode text, vStatus text, iModifyBy int, dModifyOn ModifyOn);

-- A subject's visits, each with the kit allocated at it.
CREATE TABLE SubjectVisit (nSubjectVisitNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vSubjectNo text, iVisitNo int, vVisitName text, nKitNo int, cCancelFlag FlagN, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE KitTypeMst (nKitTypeNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vKitTypeName text, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE StudyProductKitTypeMapping (vWorkSpaceID text NOT NULL, nProductNo int, nKitTypeNo int, iQty int, iModifyBy int, dModifyOn ModifyOn);
-- The visit schedule: how many kits of which type a subject gets at each visit.
CREATE TABLE KitDispensingDtl (vWorkSpaceID text NOT NULL, iVisitNo int, vVisitName text, nKitTypeNo int, iKitQty int, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE StudyProductDesign (nDesignNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vTreatment text, nProductNo int, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE StudyProductMinInventory (vWorkSpaceID text NOT NULL, nProductNo int, nSiteNo int, nMinQty numeric, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE TreatmentTypeMapping (nMappingNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vTreatment text, nProductTypeID int, iModifyBy int, dModifyOn ModifyOn);
-- The user types that may see a table's study product data.
CREATE TABLE StudyProductViewUserType (vTableName text NOT NULL, vUserTypeCode text NOT NULL, iModifyBy int, dModifyOn ModifyOn);
-- The dosing plan: what a treatment takes at each period, day and dose.
CREATE TABLE DosingDetail (vWorkSpaceID text NOT NULL, vTreatment text, iPeriod int, iDayNo int, iDoseNo int, nProductNo int, nQty numeric, iModifyBy int, dModifyOn ModifyOn);
-- Product labels, at head office (site 0) or at a site.
CREATE TABLE StudyProductLabel (nLabelNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, nProductNo int, nBatchNo int, vLabelNo text, nSiteNo int NOT NULL DEFAULT 0, iModifyBy int, dModifyOn ModifyOn);

CREATE TABLE UserLoginDetails (nLoginNo serial PRIMARY KEY, iUserId int, vIPAddress text, dModifyOn ModifyOn);
-- What a user may do on a storage location.
CREATE TABLE UserRights (nUserRightsNo serial PRIMARY KEY, iUserNo int NOT NULL, nStorageLocationNo int NOT NULL, cViewFlag char(1), cEditFlag char(1), iModifyBy int, dModifyOn ModifyOn);
-- The menu items of a profile (user type).
CREATE TABLE ProfileMenu (vUserTypeCode text NOT NULL, vMenuName text, iSeqNo int);
CREATE TABLE PeriodMst (iPeriod int PRIMARY KEY, vPeriodName text);
CREATE TABLE ClientMst (nClientNo serial PRIMARY KEY, vClientName text, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE TransporterMst (nTransporterNo serial PRIMARY KEY, vTransporterName text, vContactNo text, cActiveFlag FlagY, iModifyBy int, dModifyOn ModifyOn);
CREATE VIEW View_ProtocolAndSite AS
    SELECT p.vProjectNo AS vProtocolNo, s.vWorkSpaceID, s.vProjectNo FROM StudyMst p JOIN StudyMst s ON s.vParentWorkSpaceID = p.vWorkSpaceID;
CREATE TABLE DocTypeMst (nDocTypeNo serial PRIMARY KEY, vDocType text);
-- Who gets an e-mail when an operation happens in a workspace.
CREATE TABLE EmailSetup (vWorkSpaceID text NOT NULL, vOperation text NOT NULL, iUserId int NOT NULL, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE TransportModeMst (nTransportModeNo serial PRIMARY KEY, vTransportMode text);
CREATE TABLE ProductFormMst (nProductFormNo serial PRIMARY KEY, vProductForm text);
CREATE TABLE DateTimeFormatMst (nFormatNo serial PRIMARY KEY, vDateFormat text, vTimeFormat text);
-- Settings of a project, by name.
CREATE TABLE SetProjectMst (nSetProjectNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vSetting text, vValue text, iModifyBy int, dModifyOn ModifyOn);
-- What a subject was dispensed at a period, day and dose, under a 'Dispense' transaction.
CREATE TABLE CombinationalDispense (nCombinationalNo serial PRIMARY KEY, nTransactionNo int NOT NULL, vWorkSpaceID text NOT NULL, vSubjectNo text, iPeriod int, iDayNo int, iDoseNo int, nProductNo int, nBatchNo int, nStorageLocationNo int, nQty numeric, iModifyBy int, dModifyOn ModifyOn);
CREATE TABLE LineClearance (nLineClearanceNo serial PRIMARY KEY, vWorkSpaceID text NOT NULL, vArea text, vRemarks text, cQAFlag FlagN, iQABy int, iModifyBy int, dModifyOn ModifyOn);

-- The audited tables: each table T gets T_History (LIKE T), filled by its trigger T_Audit.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['StudyProductKitMst', 'ProductTypeMst', 'StatusOfStockMst', 'ReasonMst', 'StorageTypeMst', 'StorageLocationMst', 'StorageAreaMst', 'UnitOfStockMst', 'StudyProductMst', 'ProductBatchMst', 'ProductTransactionHdr', 'SubjectMst', 'TreatmentTypeMapping', 'TransporterMst', 'CombinationalDispense', 'LineClearance'] LOOP
        EXECUTE format('CREATE TABLE %1$s_History (LIKE %1$s); CREATE TRIGGER %1$s_Audit AFTER INSERT OR UPDATE ON %1$s FOR EACH ROW EXECUTE FUNCTION Audit()', t);
    END LOOP;
END $$;
