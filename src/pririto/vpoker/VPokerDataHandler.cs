/*
 * Typed access over a StorageManager. Scrapbook and specials models are fetched by key and cast
 * with as, so an absent key or a different type yields null.
 */
using pririto.storage;
using pririto.events;


namespace pririto.vpoker
{
	public class VPokerDataHandler : DefaultDataHandler
	{
		// Vars
		
		protected StorageManager manager;
		
		//  Constructor
		public VPokerDataHandler(StorageManager manager)
		{
			this.manager = manager;
		}
		
		public ScrapbooksModel getScrapbooks()
		{
			return manager.getData(VPokerApp.SCRAPBOOKS) as ScrapbooksModel;
		}

        public SpecialsModel getSpecials()
        {
            return manager.getData(VPokerApp.SPECIALS) as SpecialsModel;
        }
		
		public string getPlayerVirtualCurrencies()
		{
			// For example, 500 credits and 3 keys give "C=500 K=3".
			return "C=" + App.Player.credits+ " K=" + App.Player.Properties.keys;
		}

        public string getVpokerBluePrefixByPlatform()
        {
            return "vpba";
        }
	}
}
