/*
 * Drives the shop through the example host. Each test writes a saved state to PlayerPrefs.txt,
 * builds the shop and idles it, then feeds typed lines to Frames and compares the summary it
 * returns or the saved ints.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, since the engine's state is static.
public class ShopTests {
	static MagCars Open(string prefs){
		File.WriteAllText("PlayerPrefs.txt", prefs);
		var shop = Program.Shop();
		Program.Frames(shop, "");
		return shop;
	}

	[Fact]
	public void OpeningReadsTheSavedState(){
		var shop = Open("SCORES=900\nLVL=2\nCar0=0\nCar2=1\nCurrentCar=2\n");
		Assert.Equal("name Sedan | money 900 | level 2 | Select", Program.Frames(shop, ""));
		// Car0 and Car2 are saved as 1, so only those two cars are unlocked.
		Assert.Equal(new[] { true, false, true, false }, shop.mcars.Select(c => c.isUnlocked));
		Program.Frames(shop, "2");
		// Two presses move from Sedan to Jeep, which shows as selected because CurrentCar is 2.
		Assert.Equal("name Jeep | money 900 | level 2 | selected", Program.Frames(shop, "2"));
	}

	[Fact]
	public void BrowsingWrapsBothWays(){
		var shop = Open("Car3=1\n");
		Assert.Equal("name Racer | money 0 | level 0 | Select", Program.Frames(shop, "1"));
		// 8 is the start x of -4 plus three steps of dx 4 to the last car.
		Assert.Equal(8, shop.cameraMag.position.x, 0.1f);
		Assert.Equal(new[] { false, false, false, true }, shop.mcars.Select(c => c.selected));
		Assert.Equal("name Sedan | money 0 | level 0 | selected", Program.Frames(shop, "2"));
		Assert.Equal("name Coupe | money 0 | level 0 | Buy | cost 3000 | need 1", Program.Frames(shop, "2"));
	}

	[Fact]
	public void BuyingNeedsPointsAndLevel(){
		var shop = Open("SCORES=5000\nLVL=2\n");
		Program.Frames(shop, "1");
		// 5000 points cover the cost, but level 2 is under the need of 3, so nothing is bought.
		Assert.Equal("name Racer | money 5000 | level 2 | Buy | cost 5000 | need 3", Program.Frames(shop, "b"));
		Program.Frames(shop, "1");
		// Jeep costs 4000, which leaves 1000 of the 5000.
		Assert.Equal("name Jeep | money 1000 | level 2 | selected", Program.Frames(shop, "b"));
		Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
		Program.Frames(shop, "1");
		// Level 2 covers the need of 1, but 1000 is under the cost of 3000.
		Assert.Equal("name Coupe | money 1000 | level 2 | Buy | cost 3000 | need 1", Program.Frames(shop, "b"));
	}

	[Fact]
	public void SelectingSavesTheCurrentCar(){
		var shop = Open("Car1=1\n");
		Program.Frames(shop, "2");
		Assert.Equal("name Coupe | money 0 | level 0 | selected", Program.Frames(shop, "s"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentCar"));
	}

	[Fact]
	public void CheatAddsPoints(){
		var shop = Open("SCORES=100\n");
		// One press adds 500, so 100 becomes 600.
		Assert.Equal("name Sedan | money 600 | level 0 | selected", Program.Frames(shop, "p"));
	}
}
