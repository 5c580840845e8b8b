/*
 * Holds the row tables for every named scene and prefab, filled once by the static constructor,
 * and turns them into objects on demand. Build matches a requested scene name against both scene
 * tables regardless of case, prefers the older table when asked and it has the name, and hands the
 * rows to SceneBuilder. Register builds every prefab and registers each result under its key, then
 * adds blank outfit materials. Rows, Each, Title, Shop and ShopDialog only produce row strings:
 * Rows flattens strings and string sequences in order, and Each repeats rows with a numbered mark
 * replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The rows of each scene the code loads by name and of the prefabs it loads: only the objects,
/// names, components, colliders and references the scripts look up (see SceneBuilder). This part
/// holds the menus; LevelScenes.cs adds the levels through Levels().
/// </summary>
static partial class Scenes
{
	/// <summary>
	/// Rows per scene name for the current screens; Build reads them when the old flag is off or
	/// oldScenes has no entry for the name.
	/// </summary>
	public static Dictionary<string, string[]> scenes = new Dictionary<string, string[]>();
	/// <summary>
	/// Rows for the older screens, read first only when Build is called with old set; names it
	/// lacks, such as Loading or Playing, still come from scenes.
	/// </summary>
	public static Dictionary<string, string[]> oldScenes = new Dictionary<string, string[]>();
	/// <summary>
	/// Rows per resource path; Register builds each entry and registers the first row's object
	/// under that path, so a prefab's first row names what is loaded.
	/// </summary>
	public static Dictionary<string, string[]> prefabs = new Dictionary<string, string[]>();

	static partial void Levels();

	/// <summary>
	/// The tables are filled before any static member of Scenes is first used, so Register and
	/// Build always see them full; Levels runs after Menus and would overwrite any key both wrote.
	/// </summary>
	static Scenes()
	{
		Menus();
		Levels();
	}

	/// <summary>
	/// Builds the scene of that name whatever its case, as Unity finds it, and returns the scene's own name.
	/// </summary>
	public static string Build(string name, bool old)
	{
		// Keys of scenes are searched before those of oldScenes: "main" becomes "Main"; a name
		// matching no key passes through unchanged, and the log below names it.
		string own = scenes.Keys.Concat(oldScenes.Keys).FirstOrDefault(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase)) ?? name;
		Console.WriteLine("-- scene " + own);
		string[] rows;
		// The short-circuit picks the source: with old set and an old entry, those rows are built;
		// otherwise the scenes lookup overwrites rows. For "Loading" with old set, oldScenes has
		// no entry, so scenes supplies it.
		if ((old && oldScenes.TryGetValue(own, out rows)) || scenes.TryGetValue(own, out rows)) SceneBuilder.Build(rows);
		else Debug.Log("no scene " + own);
		// The matched spelling is returned, not the requested one, so "gamelist" yields
		// "GameList".
		return own;
	}

	/// <summary>
	/// Registers every prefab for Resources.Load, and a blank material for each outfit.
	/// </summary>
	public static void Register()
	{
		// Each prefab gets its own SceneBuilder.Build call, so paths in one prefab never resolve
		// to objects of another; the lambda captures p, which foreach gives a fresh variable on
		// every pass.
		foreach (var p in prefabs) Engine.Build(() => Engine.Register(p.Key, SceneBuilder.Build(p.Value)));
		// Twelve blank materials, four characters by three outfits: Character/Cloth/1/1 through
		// Character/Cloth/4/3.
		for (int c = 1; c <= 4; c++)
			for (int n = 1; n <= 3; n++) Engine.Register("Character/Cloth/" + c + "/" + n, new Material());
	}

	/// <summary>
	/// The rows for # = 1..n, each row's ## written with two digits and # plainly.
	/// </summary>
	static IEnumerable<string> Each(int n, string mark, params object[] rows)
	{
		// The doubled mark is replaced before the single one, so "##" becomes two digits instead
		// of the number twice: for i = 3, "list/##" gives "list/03" and "row#" gives "row3"; for i
		// = 10 both give "10". Nested Each calls expand the inner mark first.
		return Enumerable.Range(1, n).SelectMany(i => Rows(rows).Select(r => r.Replace(mark + mark, i.ToString("00")).Replace(mark, i.ToString())));
	}

	static string[] Rows(params object[] parts)
	{
		// Each part must be a string or a sequence of strings; order is kept, so the first row
		// given stays first and is the object SceneBuilder returns.
		return parts.SelectMany(p => p is string ? new[] { (string)p } : ((IEnumerable)p).Cast<string>()).ToArray();
	}

	/// <summary>
	/// The resources title (NGUIResourcesTitle finds its labels by name).
	/// </summary>
	static string[] Title(string ui)
	{
		return Rows(ui + "/Title; NGUIResourcesTitle", ui + "/Title/cash; UILabel", ui + "/Title/diamond; UILabel",
			ui + "/Title/power; UILabel", ui + "/Title/power_timer; UILabel");
	}

	/// <summary>
	/// The shop: cash, diamond and power tabs over their pages, and the title's buttons opening it on each.
	/// </summary>
	static string[] Shop(string ui, bool buttons)
	{
		string s = ui + "/Shop";
		string[] tabs = { "cash", "diamond", "power" };
		// The Where yields all three tabs when buttons is set and none otherwise; a title button
		// and its tab carry the same group and page, so either opens the same page.
		return Rows(s + "/tabs; NGUIToggleGroup",
			tabs.Select(t => s + "/tabs/" + t + "; ShopOpen{group=" + s + "/tabs, page=" + s + "/" + t + "_page}; BoxCollider"),
			tabs.Select(t => s + "/" + t + "_page; NGUITogglePage"),
			tabs.Where(t => buttons).Select(t => ui + "/Title/shop_open_" + t + "; ShopOpen{group=" + s + "/tabs, page=" + s + "/" + t + "_page}; BoxCollider"),
			Each(6, "#", s + "/cash_page/coin#; NGUICoinItem", s + "/cash_page/coin#/num; UILabel", s + "/cash_page/coin#/cost; UILabel",
				s + "/cash_page/coin#/shop_buy_coin; BoxCollider"),
			Each(6, "#", s + "/diamond_page/diamond#; NGUIDiamondItem", s + "/diamond_page/diamond#/num; UILabel",
				s + "/diamond_page/diamond#/cost; UILabel", s + "/diamond_page/diamond#/shop_buy_diamond; BoxCollider"),
			s + "/power_page/shop_buy_power; BoxCollider", s + "/power_page/shop_buy_max_power; BoxCollider", s + "/shop_quit; BoxCollider");
	}

	/// <summary>
	/// The older screens' shop dialog: three page tabs, cash starting highlighted, and its close button.
	/// </summary>
	static string[] ShopDialog(string ui)
	{
		string s = ui + "/Shop_Dialog/Shop_Pages_Call_Page_";
		// Only the Cash button starts with the "on" sprite; the inner Rows gives each tab its
		// button and a label child.
		return Rows(new[] { "Cash", "Diamond", "Power" }.SelectMany(t => Rows(
				s + t + "_Button; UISprite{spriteName=shop_page_item_" + (t == "Cash" ? "on" : "off") + "}; BoxCollider", s + t + "_Button/label; UILabel")),
			ui + "/Shop_Dialog/Shop_Close_Button; BoxCollider", ui + "/Shop_Button; BoxCollider");
	}

	static void Menus()
	{
		// The loads value is the eight paths joined by '|', which SceneBuilder splits into an
		// array, so loads holds UI/load1 through UI/load8 in order.
		scenes["Loading"] = Rows(
			"UI; Loading{loads=" + string.Join("|", Each(8, "#", "UI/load#")) + ", text=UI/tip}",
			Each(8, "#", "UI/load#; UISprite"), "UI/tip; UILabel",
			"AudioManager; AudioManager");

		// The doubled mark names achievement items 01 to 27; the later rows for 02 and 03 only set
		// type, as SceneBuilder reuses a component already on the object.
		string a = "UI/AchievementPage/list/##";
		// A single mark, so the date award items are named 1 to 7.
		string d = "UI/DateAwardPage/#";
		// The achievement items wake at load, before NGUIMainPage hides their page.
		scenes["Main"] = Rows(
			"UI/AchievementPage/close_Achiecement; BoxCollider", "UI/AchievementPage/list; NGUIAchievementList",
			Each(27, "#", a + "; NGUIAchievementItem", a + "/bg; UISprite", a + "/icon; UISprite", a + "/id; UILabel",
				a + "/description; UILabel; UIStretch", a + "/money; UILabel", a + "/complete; UISprite", a + "/receive; BoxCollider",
				a + "/progress_page/progress_text; UILabel", a + "/progress_page/progress_bar; UISlider",
				a + "/progress_page/progress_bar/progress_in; UISprite"),
			"UI/AchievementPage/list/02; NGUIAchievementItem{type=1}", "UI/AchievementPage/list/03; NGUIAchievementItem{type=2}",
			"UI; NGUIMainPage{AchievementPage=UI/AchievementPage, SettingsPage=UI/SettingsPage, DateAwardPage=UI/DateAwardPage, " +
				"PurchasePage=UI/PurchasePage, award_remind=UI/award_remind, Credit=UI/Credit, Hlep=UI/Help, award_remind_text=UI/award_remind/num, " +
				"daily_text=UI/DateAwardPage/daily_text, endless_tips=UI/endless_tips, purchase_finish=UI/purchase_finish, time=UI/Purchase_Button, " +
				"hongdian=UI/MoreGame/hongdian, Exitpanel=UI/Exitpanel}",
			Title("UI"),
			"UI/level; BoxCollider", "UI/endless; BoxCollider; UISprite; EndlessLock", "UI/endless/lock; UISprite; EndlessLock2",
			"UI/Achievement; BoxCollider", "UI/award_remind; UISprite; inactive", "UI/award_remind/num; UILabel", "UI/Gift_Button; BoxCollider",
			"UI/Purchase_Button; BoxCollider; UILabel", "UI/Settings_Button; BoxCollider",
			"UI/MoreGame; BoxCollider", "UI/MoreGame/hongdian; UISprite; MoreGameHongDian", "UI/zuobi; BoxCollider",
			"UI/SettingsPage/Settings_Quit; BoxCollider", "UI/SettingsPage/Credit_button; BoxCollider", "UI/SettingsPage/Help_button; BoxCollider",
			new[] { "voice", "invert", "notification", "replay" }.SelectMany((t, i) => Rows(
				"UI/SettingsPage/" + t + "; NGUIRadioToggle{type=" + i + "}; BoxCollider", "UI/SettingsPage/" + t + "/state; UILabel")),
			"UI/Credit/credit_quit; BoxCollider", "UI/Help/help_close; BoxCollider",
			"UI/DateAwardPage/daily_text; UILabel", "UI/DateAwardPage/DateAwardPage_Quit; BoxCollider",
			Each(7, "#", d + "; NGUIDateRewardItem", d + "/all/icon; UISprite", d + "/all/cash; UILabel", d + "/all/get_daily_reward; BoxCollider",
				d + "/received; UISprite; Animation", d + "/mask; UISprite", d + "/out; UISprite"),
			"UI/PurchasePage; NGUIPurchase{time=UI/PurchasePage/time, finish=UI/purchase_finish, ui=UI}", "UI/PurchasePage/time; UILabel",
			"UI/PurchasePage/purchase_buy; BoxCollider", "UI/PurchasePage/purchase_quit; BoxCollider",
			"UI/purchase_finish/purchase_finish_ok; BoxCollider",
			"UI/endless_tips; EndlessTips{text=UI/endless_tips/text}",
			"UI/endless_tips/text; UILabel{text=Complete the ten levels of scene 1 to open the endless mode.}", "UI/endless_tips/Tips_Ok; BoxCollider",
			"UI/Exitpanel; ExitPage{t=UI/Exitpanel/title, tt=UI/Exitpanel/Exit_YES_button|UI/Exitpanel/Exit_NO_button}", "UI/Exitpanel/title; UIAnchor",
			"UI/Exitpanel/Exit_YES_button; BoxCollider; UIAnchor", "UI/Exitpanel/Exit_NO_button; BoxCollider; UIAnchor",
			Shop("UI", false),
			"AudioManager; AudioManager");

		// Two marks: '#' for the scene, set by the outer Each, and '%%' for a two-digit level, set
		// by the inner one; scene 2, level 5 is UI/Gallery/scene2/lv_05, and '&' gives star_01 to
		// star_03.
		string l = "UI/Gallery/scene#/lv_%%";
		// Scene 1 stays at the origin; the rows after the Gallery set scenes 2 to 4 800 apart
		// along x.
		scenes["GameList"] = Rows(
			"UI; GameListButtonListenner{star=UI/star, left=UI/left, right=UI/right, buy_scene_dialog=UI/buy_scene_dialog, scroll=UI/Gallery}",
			Title("UI"), "UI/star; UILabel", "UI/left; UISprite", "UI/right; UISprite", "UI/back; BoxCollider",
			"UI/Gallery; Gallery; LvList",
			Each(4, "#", "UI/Gallery/scene#; NGUILvlist{locked=UI/Gallery/scene#/lock, num=UI/Gallery/scene#/lock/num}; UIDragScrollView; BoxCollider",
				"UI/Gallery/scene#/lock; UISprite", "UI/Gallery/scene#/lock/num; UILabel",
				Each(10, "%", l + "; NGUILvItem", l + "/lv; UILabel", l + "/time; UILabel", l + "/clear; UISprite",
					Each(3, "&", l + "/starstrip/star_0&; UISprite", l + "/starstrip/black_star_0&; UISprite"),
					l + "/gogogo; BoxCollider", l + "/locked; UISprite; BoxCollider")),
			"UI/Gallery/scene2; pos=800 0 0", "UI/Gallery/scene3; pos=1600 0 0", "UI/Gallery/scene4; pos=2400 0 0",
			"UI/buy_scene_dialog; NGUIBuySceneDialog{cost=UI/buy_scene_dialog/cost, unlock=UI/buy_scene_dialog/unlock}",
			"UI/buy_scene_dialog/cost; UILabel", "UI/buy_scene_dialog/unlock; UILabel",
			"UI/buy_scene_dialog/buy_scene_yes; BoxCollider", "UI/buy_scene_dialog/buy_scene_no; BoxCollider",
			Shop("UI", true),
			"AudioManager; AudioManager");

		string u = "UI_Character";
		// All three use a single mark, so items are numbered 1 to 4 or 1 to 3 without padding,
		// while the Characters entries keep their literal 0 (character_01).
		string c = u + "/character_page/character#", k = u + "/cloth_page/cloth#", t = u + "/item_list_page/item#";
		// The Zip pairs each tab with its page in order (Character with character_page, Cloth with
		// cloth_page, Item with item_list_page); the cloth and item pages start inactive, so only
		// the character page shows.
		scenes["Character"] = Rows(
			u + "; CharacterButtonListenner{characters_list=Characters, fastbuy=" + u + "/fastbuy, drag_view=" + u + "/drag_view, item_page=" + u +
				"/booster, item_information=" + u + "/item_tips}",
			"Characters", Each(4, "#", "Characters/character_0#; SkinnedMeshRenderer"),
			Title(u), u + "/back; BoxCollider", u + "/next; BoxCollider", u + "/drag_view; BoxCollider",
			u + "/tabs; NGUIToggleGroup",
			new[] { "Character", "Cloth", "Item" }.Zip(new[] { "character_page", "cloth_page", "item_list_page" }, (n, p) =>
				u + "/tabs/" + n + "; NGUIToggle{group=" + u + "/tabs, page=" + u + "/" + p + "}; BoxCollider"),
			u + "/character_page; NGUICharacterPage",
			Each(4, "#", c + "; CharacterItem{character=Characters/character_0#}; BoxCollider", c + "/choosed; UISprite", c + "/unchoosed; UISprite",
				c + "/buy_chararcter; BoxCollider", c + "/buy_chararcter/cost; UILabel", c + "/cash; UISprite", c + "/diamond; UISprite",
				c + "/id; UILabel", c + "/icon; UISprite", c + "/have; UISprite"),
			u + "/cloth_page; NGUIClothPage; inactive",
			Each(3, "#", k + "; ClothItem; BoxCollider", k + "/id; UILabel", k + "/icon; UISprite", k + "/board; UISprite",
				k + "/display", k + "/buy_cloth; BoxCollider; inactive", k + "/buy_cloth/cost; UILabel", k + "/have; UISprite; inactive"),
			u + "/item_list_page; NGUITogglePage; ItemList; inactive",
			Each(3, "#", t + "; NGUIItem{list=" + u + "/item_list_page}; BoxCollider", t + "/board; UISprite", t + "/item_cost; UILabel",
				t + "/shuliang; UILabel", t + "/item_name; UILabel", t + "/buy_item; BoxCollider", t + "/item_information; BoxCollider"),
			u + "/booster; NGUIItemPage{icon=" + u + "/booster/icon, num=" + u + "/booster/num, t=" + u + "/tabs/Item}; BoxCollider",
			u + "/booster/icon; UISprite", u + "/booster/num; UILabel",
			u + "/properties; NGUIPropertiesPanel",
			Each(5, "#", u + "/properties/heart_#; UISprite", u + "/properties/jump_#; UISprite", u + "/properties/speed_#; UISprite"),
			u + "/fastbuy; FastBuy{cost=" + u + "/fastbuy/el/cost, ui=" + u + ", el=" + u + "/fastbuy/el, diamond=" + u + "/fastbuy/diamond, cash=" + u +
				"/fastbuy/cash, icon=" + u + "/fastbuy/el/icon}",
			u + "/fastbuy/el/cost; UILabel", u + "/fastbuy/el/icon; UISprite", u + "/fastbuy/el/fast_buy_yes; BoxCollider",
			u + "/fastbuy/el/fast_buy_no; BoxCollider", u + "/fastbuy/diamond; UISprite", u + "/fastbuy/cash; UISprite",
			u + "/item_tips; ItemInformation{information=" + u + "/item_tips/information, name=" + u + "/item_tips/title, icon=" + u + "/item_tips/icon}; inactive",
			u + "/item_tips/information; UILabel", u + "/item_tips/title; UILabel", u + "/item_tips/icon; UISprite",
			u + "/item_tips/item_tips_ok; BoxCollider",
			Shop(u, true),
			"AudioManager; AudioManager");

		// The older screens use ShopDialog rather than Shop, and each has its own button listener
		// on UI.
		oldScenes["Main"] = Rows("UI; MainSceneButton", new[] { "Game", "Game2", "Resume", "Quit" }.Select(b => "UI/" + b + "_Button; BoxCollider"),
			ShopDialog("UI"), "AudioManager; AudioManager");
		oldScenes["SceneList"] = Rows("UI; SceneListButton", Each(4, "#", "UI/scene#_Button; BoxCollider"), "UI/Back_Button; BoxCollider",
			ShopDialog("UI"), "AudioManager; AudioManager");
		// The Each rows give all four scene buttons the "off" sprite; the later 1_Scene_Button row
		// sets "on", and since settings are applied in row order, scene 1 shows "on". Levels use
		// "##", giving lv01_Button to lv10_Button.
		oldScenes["GameList"] = Rows("UI; GameListButton{used=UI/1_Scene_Button}",
			Each(4, "#", "UI/#_Scene_Button; UISprite{spriteName=scene_group_item_off}; BoxCollider"),
			"UI/1_Scene_Button; UISprite{spriteName=scene_group_item_on}", Each(10, "#", "UI/lv##_Button; BoxCollider"),
			"UI/Back_Button; BoxCollider", ShopDialog("UI"), "AudioManager; AudioManager");
		// Each property item's choose child starts inactive and is handed to its UIButtonScale.
		oldScenes["Character"] = Rows("UI; CharactorButton",
			new[] { "Start", "Back", "Character_Next", "Character_Prev" }.Select(b => "UI/" + b + "_Button; BoxCollider"),
			ShopDialog("UI"), "UI/Properties; PropertyManager",
			Each(3, "#", "UI/Properties/Property_Item_#; UIButtonScale{choose=UI/Properties/Property_Item_#/choose}; BoxCollider",
				"UI/Properties/Property_Item_#/choose; UISprite; inactive"),
			"AudioManager; AudioManager");

		// Every sound becomes a one-object prefab holding only an AudioSource, registered as
		// Audio/prefeb/ plus the name; the Each part adds four of each numbered set, such as
		// Effect_hit_01 to Effect_hit_04 from the literal 0 and a single mark.
		foreach (string sound in "Music_Win Music_Fail Music_Menu Effect_button Effect_step Effect_splash Effect_jump Effect_land_common Effect_land_heavy Effect_punch Effect_wheel Effect_impact Effect_moveplatform Effect_run Effect_buy_booster Effect_fire Effect_star".Split(' ')
			.Concat(Each(4, "#", "Music_Playing_#", "Effect_booster#", "Effect_hit_0#", "Effect_jump_0#", "Effect_scream_0#")))
			prefabs["Audio/prefeb/" + sound] = new[] { sound + "; AudioSource" };
	}
}
