/*
 * Checks that a product's inactive-kit list keeps only that workspace's kits of the product, and
 * that activating one kit drops it from the list and leaves an N-then-Y audit trail.
 */
using BusinessDTO;
using BusinessOperation.Repository;

namespace Tests
{
    [Collection("db")]
    public class KitActivationTests
    {
        [Fact]
        public void OnlyTheProductsInactiveKitsOfTheWorkspaceAreListedAndActivationIsAudited()
        {
            string ws = Database.Key();
            // Only K1 and K2 are product 1 in this workspace; P2 has another product and W2
            // another workspace key. Row 0 of the returned numbers is taken as K1.
            var kits = DbHelper.Table("INSERT INTO StudyProductKitMst (vWorkSpaceID, nProductNo, vKitNo) VALUES ($1, 1, 'K1'), ($1, 1, 'K2'), ($1, 2, 'P2'), ($1 || 'x', 1, 'W2') RETURNING nKitNo", ws);
            var repo = new PmsKitActivationRepo();
            Assert.Equal(new[] { "K1", "K2" }, Database.Column(repo.GetInActiveKitDtl(1, ws), "vKitNo"));
            var dto = new PmsKitActivationDTO { nKitNo = (int)kits.Rows[0][0], vRemarks = "checked" };
            Assert.Equal(dto.nKitNo.ToString(), repo.Update_KitActivation(dto));
            Assert.Equal(new[] { "K2" }, Database.Column(repo.GetInActiveKitDtl(1, ws), "vKitNo"));
            var audit = repo.KitActivation_Audit(dto);
            Assert.Equal(new object[] { "N", "Y", "checked" }, new[] { audit.Rows[0]["cActiveFlag"], audit.Rows[1]["cActiveFlag"], audit.Rows[1]["vRemarks"] });
        }
    }
}
