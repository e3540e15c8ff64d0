// Does the engine's and the scene's part: builds the shop scene, calls Awake, then runs two
// seconds of frames after each typed line and prints what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Maps the typed lines that stand for key presses; any other line presses no key.
	/// </summary>
	static Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> { ["1"] = KeyCode.Alpha1, ["2"] = KeyCode.Alpha2, ["p"] = KeyCode.P };

	static Text UI(){ return new GameObject().AddComponent<Text>(); }

	/// <summary>
	/// Wires four cars, their names and level needs, the camera and the UI objects into a new shop,
	/// then sends Awake last so that every field it may read is already set.
	/// </summary>
	public static MagCars Shop(){
		var shop = new GameObject().AddComponent<MagCars>();
		shop.cameraMag = new GameObject().AddComponent<Transform>();
		shop.cameraMag.position = new Vector3(-4, 0, 0);
		shop.vx = -4;
		shop.mcars = new MagCar[4];
		for (int i = 0; i < shop.mcars.Length; i++) {
			shop.mcars[i] = new GameObject().AddComponent<MagCar>();
		}
		shop.txtNameArray = new[] { "Sedan", "Coupe", "Jeep", "Racer" };
		shop.txtLvlNeedArray = new[] { 0, 1, 2, 3 };
		shop.dx = 4;
		shop.sp = 8;
		shop.txtName = UI().gameObject;
		shop.txtName.SetActive(false);
		shop.txtTextMoney = UI();
		shop.txtTextLVL = UI();
		shop.txtTextCost = UI();
		shop.txtCost = shop.txtTextCost.gameObject;
		shop.txtTextLVLneedTobuy = UI().gameObject;
		shop.btnBuy = new GameObject();
		shop.btnSelect = new GameObject();
		shop.txtsc = new GameObject();
		shop.SendMessage("Awake");
		return shop;
	}

	public static string Frames(MagCars shop, string line){
		// Buy and Select are clicked only while their buttons are shown, as a player could only
		// click a visible button.
		if (line == "b" && shop.btnBuy.activeSelf) { shop.fbtnBuy(); }
		if (line == "s" && shop.btnSelect.activeSelf) { shop.fbtnSelect(); }
		// A hundred frames of 0.02 s make the two seconds run for each line, and the key counts as
		// pressed only in the first frame, so one line gives one press.
		Time.deltaTime = Time.unscaledDeltaTime = 0.02f;
		for (int i = 0; i < 100; i++) {
			Input.keyDown = i == 0 && keys.TryGetValue(line, out var key) ? key : null;
			shop.SendMessage("Update");
		}
		var ui = new[] { ("name", shop.txtName), ("money", shop.txtTextMoney.gameObject), ("level", shop.txtTextLVL.gameObject),
			("Buy", shop.btnBuy), ("Select", shop.btnSelect), ("selected", shop.txtsc), ("cost", shop.txtCost), ("need", shop.txtTextLVLneedTobuy) };
		// Lists only active objects. Objects without a Text, such as the buttons, give null text,
		// and TrimEnd drops the trailing space, leaving just "Select".
		return string.Join(" | ", ui.Where(u => u.Item2.activeSelf).Select(u => (u.Item1 + " " + u.Item2.GetComponent<Text>()?.text).TrimEnd()));
	}

	static void Main(){
		var shop = Shop();
		Console.WriteLine(Frames(shop, ""));
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine(Frames(shop, line.Trim()));
		}
	}
}
