namespace Soomla.Store.Example {

	/// <summary>
	/// The game's store assets, which InitSoomlaStore hands to the store.
	/// </summary>
	public class ExampleAssets : IStoreAssets {

		// Placeholder id of the full-version in-app item.
		public const string FULLVERSION_INAPP_ID = "fullversion";
	}
}
