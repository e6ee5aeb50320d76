/// <summary>
/// Contract for picking cross-promotion apps: add apps, get the next one (with banner, optionally
/// after a given lastApp that defaults to null), and report clicks.
/// </summary>
public interface IPMCrossPromoLogic {
	void AddApplication(PMCrossPromoApplication app);
	PMCrossPromoApplication GetNextApp();
	PMCrossPromoApplication GetNextAppWithBanner(PMCrossPromoApplication lastApp = null);
	void CrossPromoWasClicked(PMCrossPromoApplication app);
}
