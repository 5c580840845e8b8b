/*
 * Builds a single lookup table of the game's catalogue and starting progress records: boosters,
 * outfits, characters, scenes, levels, coin packs, diamond packs, leaderboard rows, daily rewards,
 * achievements and hint texts. Each entry goes through the same three steps. The object is created
 * and its default fields are assigned, then its load() is called, then it is stored under its key
 * string. The table keeps no order or index beyond the key, so other code finds an entry only by
 * its exact key and must cast the stored object back to its type.
 */
using System;
using System.Collections;

namespace Privedex.Info
{
	/// <summary>
	/// After construction the table holds 133 entries. Every key is a distinct string literal, so
	/// none of the Add calls below throws for a duplicate. A new entry that reused an existing key
	/// would make Hashtable.Add throw ArgumentException, and the constructor would then end without
	/// returning an instance.
	/// </summary>
	public class Init
	{
		/// <summary>
		/// Keys are strings and values are stored as object, so readers must cast to the type that
		/// was added. The default Hashtable comparer treats string keys as case-sensitive. The
		/// field is public and is created at its declaration, before the constructor body runs, so
		/// code holding the instance can read, add, remove or replace entries.
		/// </summary>
		public Hashtable hash = new Hashtable();

		/// <summary>
		/// Entries are added in a fixed order: boosters, outfits, characters, scenes, levels, coin
		/// packs, diamond packs, ranks, daily awards, achievements, then tips. That order only
		/// decides when each load() runs; a lookup depends on the key alone.
		/// </summary>
		public Init ()
		{
			// All three boosters share one shape: a coin price, a diamond price of 0, an effect
			// value, a duration in time, a count starting at 0 and an icon name.
			Item item = new Item ();
			// Add reads item.key at the moment it is called, so the table key and the key field
			// start out equal; changing the field after Add would not move the entry to a new key.
			item.key = "item01";
			item.item_name = "Boots";
			item.item_coin = 500;
			item.item_diamond = 0;
			// The duration quoted in tips is repeated as a number in time (7 here). The two must
			// be edited together for the text to stay true.
			item.tips = "Running as flash in 7 sec.";
			// speed is the only effect value set on this booster. jump is 0 on all three boosters,
			// and the other two boosters also leave speed at 0.
			item.speed = 2f;
			item.jump = 0f;
			item.time = 7f;
			item.count = 0;
			item.icon = "item_01";
			// load() runs only after every field above is assigned. Whatever it reads or
			// overwrites, it sees these defaults rather than empty fields.
			item.load ();
			hash.Add (item.key, item);

			Item item2 = new Item ();
			item2.key = "item02";
			item2.item_name = "Shield";
			item2.item_coin = 1000;
			item2.item_diamond = 0;
			// The shield's time of 5 matches the 5 seconds in its tips text. Both its speed and
			// its jump are 0.
			item2.tips = "Make you invincible 5 sec.";
			item2.speed = 0f;
			item2.jump = 0f;
			item2.time = 5f;
			item2.count = 0;
			item2.icon = "item_02";
			item2.load ();
			hash.Add (item2.key, item2);

			Item item3 = new Item ();
			item3.key = "item03";
			item3.item_name = "Freeze";
			// Freeze has the lowest coin price of the three boosters (200, against 500 and 1000)
			// but the longest time, 15, matching its tips text.
			item3.item_coin = 200;
			item3.item_diamond = 0;
			item3.tips = "Stop the time record 15 sec.";
			item3.speed = 0f;
			item3.jump = 0f;
			item3.time = 15f;
			item3.count = 0;
			item3.icon = "item_03";
			item3.load ();
			hash.Add (item3.key, item3);

			// Outfit keys follow the pattern cloth_<digit>_<n>, and char_id repeats that first
			// digit as a string; for cloth_1_1 it is "1". The key digit and char_id agree in all
			// twelve outfits. Nothing here checks this, so a new outfit must set both.
			Clothes cloth1 = new Clothes ();
			cloth1.key = "cloth_1_1";
			cloth1.item_name = "Sport";
			cloth1.char_id = "1";
			// The first outfit of each digit group (cloth_1_1, cloth_2_1, cloth_3_1, cloth_4_1)
			// has a coin price of 0 and starts with have = 1. The other eight outfits start at
			// have = 0 with a coin price above zero.
			cloth1.item_coin = 0;
			cloth1.item_diamond = 0;
			// tips is string.Empty for all twelve outfits. item_diamond is 0 for all of them, so
			// outfits carry a coin price only.
			cloth1.tips = string.Empty;
			cloth1.have = 1;
			cloth1.load ();
			hash.Add (cloth1.key, cloth1);
			
			Clothes cloth2 = new Clothes ();
			cloth2.key = "cloth_1_2";
			cloth2.item_name = "US";
			cloth2.char_id = "1";
			// 2000 is the cheapest paid outfit of all twelve.
			cloth2.item_coin = 2000;
			cloth2.item_diamond = 0;
			cloth2.tips = string.Empty;
			cloth2.have = 0;
			cloth2.load ();
			hash.Add (cloth2.key, cloth2);
			
			Clothes cloth3 = new Clothes ();
			cloth3.key = "cloth_1_3";
			cloth3.item_name = "Show";
			cloth3.char_id = "1";
			cloth3.item_coin = 7000;
			cloth3.item_diamond = 0;
			cloth3.tips = string.Empty;
			cloth3.have = 0;
			cloth3.load ();
			hash.Add (cloth3.key, cloth3);
			
			Clothes cloth4 = new Clothes ();
			cloth4.key = "cloth_2_1";
			cloth4.item_name = "Beach";
			cloth4.char_id = "2";
			cloth4.item_coin = 0;
			cloth4.item_diamond = 0;
			cloth4.tips = string.Empty;
			cloth4.have = 1;
			cloth4.load ();
			hash.Add (cloth4.key, cloth4);
			
			Clothes cloth5 = new Clothes ();
			cloth5.key = "cloth_2_2";
			// Within the "2" group, prices do not rise with the key number: Laker (cloth_2_2)
			// costs 8000 while Asian (cloth_2_3) costs 3000.
			cloth5.item_name = "Laker";
			cloth5.char_id = "2";
			cloth5.item_coin = 8000;
			cloth5.item_diamond = 0;
			cloth5.tips = string.Empty;
			cloth5.have = 0;
			cloth5.load ();
			hash.Add (cloth5.key, cloth5);

			Clothes cloth6 = new Clothes ();
			cloth6.key = "cloth_2_3";
			cloth6.item_name = "Asian";
			cloth6.char_id = "2";
			cloth6.item_coin = 3000;
			cloth6.item_diamond = 0;
			cloth6.tips = string.Empty;
			cloth6.have = 0;
			cloth6.load ();
			hash.Add (cloth6.key, cloth6);

			Clothes cloth7 = new Clothes ();
			cloth7.key = "cloth_3_1";
			cloth7.item_name = "West";
			cloth7.char_id = "3";
			cloth7.item_coin = 0;
			cloth7.item_diamond = 0;
			cloth7.tips = string.Empty;
			cloth7.have = 1;
			cloth7.load ();
			hash.Add (cloth7.key, cloth7);
			
			Clothes cloth8 = new Clothes ();
			cloth8.key = "cloth_3_2";
			cloth8.item_name = "Mex";
			cloth8.char_id = "3";
			// The "3" and "4" groups use the same price ladder: 0, 12000, 30000.
			cloth8.item_coin = 12000;
			cloth8.item_diamond = 0;
			cloth8.tips = string.Empty;
			cloth8.have = 0;
			cloth8.load ();
			hash.Add (cloth8.key, cloth8);
			
			Clothes cloth9 = new Clothes ();
			cloth9.key = "cloth_3_3";
			// "Woody" is also the name of char_3. Names may repeat across types because only key
			// identifies an entry in the table.
			cloth9.item_name = "Woody";
			cloth9.char_id = "3";
			cloth9.item_coin = 30000;
			cloth9.item_diamond = 0;
			cloth9.tips = string.Empty;
			cloth9.have = 0;
			cloth9.load ();
			hash.Add (cloth9.key, cloth9);
			
			Clothes cloth10 = new Clothes ();
			cloth10.key = "cloth_4_1";
			cloth10.item_name = "Moon";
			cloth10.char_id = "4";
			cloth10.item_coin = 0;
			cloth10.item_diamond = 0;
			cloth10.tips = string.Empty;
			cloth10.have = 1;
			cloth10.load ();
			hash.Add (cloth10.key, cloth10);
			
			Clothes cloth11 = new Clothes ();
			cloth11.key = "cloth_4_2";
			cloth11.item_name = "Demac";
			cloth11.char_id = "4";
			cloth11.item_coin = 12000;
			cloth11.item_diamond = 0;
			cloth11.tips = string.Empty;
			cloth11.have = 0;
			cloth11.load ();
			hash.Add (cloth11.key, cloth11);
			
			Clothes cloth12 = new Clothes ();
			cloth12.key = "cloth_4_3";
			cloth12.item_name = "Buzz";
			cloth12.char_id = "4";
			cloth12.item_coin = 30000;
			cloth12.item_diamond = 0;
			cloth12.tips = string.Empty;
			cloth12.have = 0;
			cloth12.load ();
			hash.Add (cloth12.key, cloth12);

			// Of the four characters, only char_1 starts with have = 1 and both prices at 0. Each
			// other character is priced in one currency, with the other price left at 0: char_2 in
			// coins (6000), char_3 and char_4 in diamonds (400 and 500).
			Character char_1 = new Character ();
			char_1.key = "char_1";
			char_1.name = "Ally";
			char_1.have = 1;
			// The starting stats are set per character. speed runs from 3.7 on char_1 to 4.5 on
			// char_3, life runs from 3 up to 5 on char_4, and jump runs from 1.5 on char_2 to 2.5
			// on char_4.
			char_1.jump = 2;
			char_1.speed = 3.7f;
			char_1.life = 3;
			char_1.char_coin = 0;
			char_1.char_diamond = 0;
			char_1.load ();
			hash.Add (char_1.key, char_1);
			
			Character char_2 = new Character ();
			char_2.key = "char_2";
			char_2.name = "Flash";
			char_2.have = 0;
			// char_2 trades jump for speed against char_1: its jump is 1.5 instead of 2, and its
			// speed is 4 instead of 3.7.
			char_2.jump = 1.5f;
			char_2.speed = 4;
			char_2.life = 3;
			char_2.char_coin = 6000;
			char_2.char_diamond = 0;
			char_2.load ();
			hash.Add (char_2.key, char_2);
			
			Character char_3 = new Character ();
			char_3.key = "char_3";
			char_3.name = "Woody";
			char_3.have = 0;
			char_3.jump = 2;
			char_3.speed = 4.5f;
			// char_3 is the only character with speed 4.5 and is one of two with life above 3.
			char_3.life = 4;
			char_3.char_coin = 0;
			char_3.char_diamond = 400;
			char_3.load ();
			hash.Add (char_3.key, char_3);
			
			Character char_4 = new Character ();
			char_4.key = "char_4";
			char_4.name = "Space";
			char_4.have = 0;
			char_4.jump = 2.5f;
			char_4.speed = 4;
			// char_4 has the highest life (5) and the highest jump (2.5), and costs the most
			// diamonds (500).
			char_4.life = 5;
			char_4.char_coin = 0;
			char_4.char_diamond = 500;
			char_4.load ();
			hash.Add (char_4.key, char_4);
			
			// Four scenes, with num 1 to 4 repeating the digit in the key. Only scene_1 starts
			// with have = 1. complete starts at 0 for all four.
			Scene scene_1 = new Scene ();
			scene_1.key = "scene_1";
			scene_1.have = 1;
			// scene_1 has star = 0 and cost_diamond = 0. The later scenes raise both figures as
			// num grows.
			scene_1.star = 0;
			scene_1.cost_diamond = 0;
			scene_1.num = 1;
			scene_1.complete = 0;
			scene_1.load ();
			hash.Add (scene_1.key, scene_1);
			
			Scene scene_2 = new Scene ();
			scene_2.key = "scene_2";
			scene_2.have = 0;
			// scene_2 sets star to 20 and cost_diamond to 100. Across scene_2 to scene_4, star
			// goes 20, 40, 80 and cost_diamond goes 100, 150, 200.
			scene_2.star = 20;
			scene_2.cost_diamond = 100;
			scene_2.num = 2;
			scene_2.complete = 0;
			scene_2.load ();
			hash.Add (scene_2.key, scene_2);
			
			Scene scene_3 = new Scene ();
			scene_3.key = "scene_3";
			scene_3.have = 0;
			scene_3.star = 40;
			scene_3.cost_diamond = 150;
			scene_3.num = 3;
			scene_3.complete = 0;
			scene_3.load ();
			hash.Add (scene_3.key, scene_3);
			
			Scene scene_4 = new Scene ();
			scene_4.key = "scene_4";
			scene_4.have = 0;
			// star doubles here from 40 to 80, instead of rising by another 20 as between scene_2
			// and scene_3.
			scene_4.star = 80;
			scene_4.cost_diamond = 200;
			scene_4.num = 4;
			scene_4.complete = 0;
			scene_4.load ();
			hash.Add (scene_4.key, scene_4);
			
			// Forty levels use keys level_<scene>_<n>, with scene 1 to 4 and n 1 to 10. Only
			// level_1_1 starts with have = 1. best_time, star, score and complete start at 0 on
			// every level.
			Level level_1_1 = new Level ();
			level_1_1.key = "level_1_1";
			level_1_1.have = 1;
			level_1_1.target_time = 120;
			// default_time is 54 only on level_1_1. All 39 other levels set it to 1.
			level_1_1.default_time = 54;
			level_1_1.best_time = 0;
			level_1_1.star = 0;
			level_1_1.score = 0;
			level_1_1.complete = 0;
			// cost equals 5 times the scene digit in the key: 5 for level_1_x, 10 for level_2_x,
			// 15 for level_3_x and 20 for level_4_x. For example, level_3_4 costs 15.
			level_1_1.cost = 5;
			level_1_1.load ();
			hash.Add (level_1_1.key, level_1_1);
			
			Level level_1_2 = new Level ();
			level_1_2.key = "level_1_2";
			level_1_2.have = 0;
			// level_1_2 keeps the 120 target_time of level_1_1. From level_1_3 through level_1_10,
			// scene 1 uses 90.
			level_1_2.target_time = 120;
			level_1_2.default_time = 1;
			level_1_2.best_time = 0;
			level_1_2.star = 0;
			level_1_2.score = 0;
			level_1_2.complete = 0;
			level_1_2.cost = 5;
			level_1_2.load ();
			hash.Add (level_1_2.key, level_1_2);
			
			Level level_1_3 = new Level ();
			level_1_3.key = "level_1_3";
			level_1_3.have = 0;
			// 90 holds for the remaining scene 1 levels, level_1_3 to level_1_10.
			level_1_3.target_time = 90;
			level_1_3.default_time = 1;
			level_1_3.best_time = 0;
			level_1_3.star = 0;
			level_1_3.score = 0;
			level_1_3.complete = 0;
			level_1_3.cost = 5;
			level_1_3.load ();
			hash.Add (level_1_3.key, level_1_3);
			
			Level level_1_4 = new Level ();
			level_1_4.key = "level_1_4";
			level_1_4.have = 0;
			level_1_4.target_time = 90;
			level_1_4.default_time = 1;
			level_1_4.best_time = 0;
			level_1_4.star = 0;
			level_1_4.score = 0;
			level_1_4.complete = 0;
			level_1_4.cost = 5;
			level_1_4.load ();
			hash.Add (level_1_4.key, level_1_4);
			
			Level level_1_5 = new Level ();
			level_1_5.key = "level_1_5";
			level_1_5.have = 0;
			level_1_5.target_time = 90;
			level_1_5.default_time = 1;
			level_1_5.best_time = 0;
			level_1_5.star = 0;
			level_1_5.score = 0;
			level_1_5.complete = 0;
			level_1_5.cost = 5;
			level_1_5.load ();
			hash.Add (level_1_5.key, level_1_5);
			
			Level level_1_6 = new Level ();
			level_1_6.key = "level_1_6";
			level_1_6.have = 0;
			level_1_6.target_time = 90;
			level_1_6.default_time = 1;
			level_1_6.best_time = 0;
			level_1_6.star = 0;
			level_1_6.score = 0;
			level_1_6.complete = 0;
			level_1_6.cost = 5;
			level_1_6.load ();
			hash.Add (level_1_6.key, level_1_6);
			
			Level level_1_7 = new Level ();
			level_1_7.key = "level_1_7";
			level_1_7.have = 0;
			level_1_7.target_time = 90;
			level_1_7.default_time = 1;
			level_1_7.best_time = 0;
			level_1_7.star = 0;
			level_1_7.score = 0;
			level_1_7.complete = 0;
			level_1_7.cost = 5;
			level_1_7.load ();
			hash.Add (level_1_7.key, level_1_7);
			
			Level level_1_8 = new Level ();
			level_1_8.key = "level_1_8";
			level_1_8.have = 0;
			level_1_8.target_time = 90;
			level_1_8.default_time = 1;
			level_1_8.best_time = 0;
			level_1_8.star = 0;
			level_1_8.score = 0;
			level_1_8.complete = 0;
			level_1_8.cost = 5;
			level_1_8.load ();
			hash.Add (level_1_8.key, level_1_8);
			
			Level level_1_9 = new Level ();
			level_1_9.key = "level_1_9";
			level_1_9.have = 0;
			level_1_9.target_time = 90;
			level_1_9.default_time = 1;
			level_1_9.best_time = 0;
			level_1_9.star = 0;
			level_1_9.score = 0;
			level_1_9.complete = 0;
			level_1_9.cost = 5;
			level_1_9.load ();
			hash.Add (level_1_9.key, level_1_9);
			
			Level level_1_10 = new Level ();
			level_1_10.key = "level_1_10";
			level_1_10.have = 0;
			level_1_10.target_time = 90;
			level_1_10.default_time = 1;
			level_1_10.best_time = 0;
			level_1_10.star = 0;
			level_1_10.score = 0;
			level_1_10.complete = 0;
			level_1_10.cost = 5;
			level_1_10.load ();
			hash.Add (level_1_10.key, level_1_10);
			
			Level level_2_1 = new Level ();
			level_2_1.key = "level_2_1";
			level_2_1.have = 0;
			// Every scene 2 level has target_time 60 and cost 10.
			level_2_1.target_time = 60;
			level_2_1.default_time = 1;
			level_2_1.best_time = 0;
			level_2_1.star = 0;
			level_2_1.score = 0;
			level_2_1.complete = 0;
			level_2_1.cost = 10;
			level_2_1.load ();
			hash.Add (level_2_1.key, level_2_1);
			
			Level level_2_2 = new Level ();
			level_2_2.key = "level_2_2";
			level_2_2.have = 0;
			level_2_2.target_time = 60;
			level_2_2.default_time = 1;
			level_2_2.best_time = 0;
			level_2_2.star = 0;
			level_2_2.score = 0;
			level_2_2.complete = 0;
			level_2_2.cost = 10;
			level_2_2.load ();
			hash.Add (level_2_2.key, level_2_2);
			
			Level level_2_3 = new Level ();
			level_2_3.key = "level_2_3";
			level_2_3.have = 0;
			level_2_3.target_time = 60;
			level_2_3.default_time = 1;
			level_2_3.best_time = 0;
			level_2_3.star = 0;
			level_2_3.score = 0;
			level_2_3.complete = 0;
			level_2_3.cost = 10;
			level_2_3.load ();
			hash.Add (level_2_3.key, level_2_3);
			
			Level level_2_4 = new Level ();
			level_2_4.key = "level_2_4";
			level_2_4.have = 0;
			level_2_4.target_time = 60;
			level_2_4.default_time = 1;
			level_2_4.best_time = 0;
			level_2_4.star = 0;
			level_2_4.score = 0;
			level_2_4.complete = 0;
			level_2_4.cost = 10;
			level_2_4.load ();
			hash.Add (level_2_4.key, level_2_4);
			
			Level level_2_5 = new Level ();
			level_2_5.key = "level_2_5";
			level_2_5.have = 0;
			level_2_5.target_time = 60;
			level_2_5.default_time = 1;
			level_2_5.best_time = 0;
			level_2_5.star = 0;
			level_2_5.score = 0;
			level_2_5.complete = 0;
			level_2_5.cost = 10;
			level_2_5.load ();
			hash.Add (level_2_5.key, level_2_5);
			
			Level level_2_6 = new Level ();
			level_2_6.key = "level_2_6";
			level_2_6.have = 0;
			level_2_6.target_time = 60;
			level_2_6.default_time = 1;
			level_2_6.best_time = 0;
			level_2_6.star = 0;
			level_2_6.score = 0;
			level_2_6.complete = 0;
			level_2_6.cost = 10;
			level_2_6.load ();
			hash.Add (level_2_6.key, level_2_6);
			
			Level level_2_7 = new Level ();
			level_2_7.key = "level_2_7";
			level_2_7.have = 0;
			level_2_7.target_time = 60;
			level_2_7.default_time = 1;
			level_2_7.best_time = 0;
			level_2_7.star = 0;
			level_2_7.score = 0;
			level_2_7.complete = 0;
			level_2_7.cost = 10;
			level_2_7.load ();
			hash.Add (level_2_7.key, level_2_7);

			
			// level_2_8 repeats the scene 2 pattern unchanged: target_time 60, default_time 1,
			// cost 10.
			Level level_2_8 = new Level ();
			level_2_8.key = "level_2_8";
			level_2_8.have = 0;
			level_2_8.target_time = 60;
			level_2_8.default_time = 1;
			level_2_8.best_time = 0;
			level_2_8.star = 0;
			level_2_8.score = 0;
			level_2_8.complete = 0;
			level_2_8.cost = 10;
			level_2_8.load ();
			hash.Add (level_2_8.key, level_2_8);
			
			Level level_2_9 = new Level ();
			level_2_9.key = "level_2_9";
			level_2_9.have = 0;
			level_2_9.target_time = 60;
			level_2_9.default_time = 1;
			level_2_9.best_time = 0;
			level_2_9.star = 0;
			level_2_9.score = 0;
			level_2_9.complete = 0;
			level_2_9.cost = 10;
			level_2_9.load ();
			hash.Add (level_2_9.key, level_2_9);
			
			Level level_2_10 = new Level ();
			level_2_10.key = "level_2_10";
			level_2_10.have = 0;
			level_2_10.target_time = 60;
			level_2_10.default_time = 1;
			level_2_10.best_time = 0;
			level_2_10.star = 0;
			level_2_10.score = 0;
			level_2_10.complete = 0;
			level_2_10.cost = 10;
			level_2_10.load ();
			hash.Add (level_2_10.key, level_2_10);

			Level level_3_1 = new Level ();
			level_3_1.key = "level_3_1";
			level_3_1.have = 0;
			// Scene 3 levels use 45, the shortest target_time of any scene, with cost 15.
			level_3_1.target_time = 45;
			level_3_1.default_time = 1;
			level_3_1.best_time = 0;
			level_3_1.star = 0;
			level_3_1.score = 0;
			level_3_1.complete = 0;
			level_3_1.cost = 15;
			level_3_1.load ();
			hash.Add (level_3_1.key, level_3_1);
			
			Level level_3_2 = new Level ();
			level_3_2.key = "level_3_2";
			level_3_2.have = 0;
			level_3_2.target_time = 45;
			level_3_2.default_time = 1;
			level_3_2.best_time = 0;
			level_3_2.star = 0;
			level_3_2.score = 0;
			level_3_2.complete = 0;
			level_3_2.cost = 15;
			level_3_2.load ();
			hash.Add (level_3_2.key, level_3_2);
			
			Level level_3_3 = new Level ();
			level_3_3.key = "level_3_3";
			level_3_3.have = 0;
			level_3_3.target_time = 45;
			level_3_3.default_time = 1;
			level_3_3.best_time = 0;
			level_3_3.star = 0;
			level_3_3.score = 0;
			level_3_3.complete = 0;
			level_3_3.cost = 15;
			level_3_3.load ();
			hash.Add (level_3_3.key, level_3_3);
			
			Level level_3_4 = new Level ();
			level_3_4.key = "level_3_4";
			level_3_4.have = 0;
			level_3_4.target_time = 45;
			level_3_4.default_time = 1;
			level_3_4.best_time = 0;
			level_3_4.star = 0;
			level_3_4.score = 0;
			level_3_4.complete = 0;
			level_3_4.cost = 15;
			level_3_4.load ();
			hash.Add (level_3_4.key, level_3_4);
			
			Level level_3_5 = new Level ();
			level_3_5.key = "level_3_5";
			level_3_5.have = 0;
			level_3_5.target_time = 45;
			level_3_5.default_time = 1;
			level_3_5.best_time = 0;
			level_3_5.star = 0;
			level_3_5.score = 0;
			level_3_5.complete = 0;
			level_3_5.cost = 15;
			level_3_5.load ();
			hash.Add (level_3_5.key, level_3_5);
			
			Level level_3_6 = new Level ();
			level_3_6.key = "level_3_6";
			level_3_6.have = 0;
			level_3_6.target_time = 45;
			level_3_6.default_time = 1;
			level_3_6.best_time = 0;
			level_3_6.star = 0;
			level_3_6.score = 0;
			level_3_6.complete = 0;
			level_3_6.cost = 15;
			level_3_6.load ();
			hash.Add (level_3_6.key, level_3_6);
			
			Level level_3_7 = new Level ();
			level_3_7.key = "level_3_7";
			level_3_7.have = 0;
			level_3_7.target_time = 45;
			level_3_7.default_time = 1;
			level_3_7.best_time = 0;
			level_3_7.star = 0;
			level_3_7.score = 0;
			level_3_7.complete = 0;
			level_3_7.cost = 15;
			level_3_7.load ();
			hash.Add (level_3_7.key, level_3_7);

			
			Level level_3_8 = new Level ();
			level_3_8.key = "level_3_8";
			level_3_8.have = 0;
			level_3_8.target_time = 45;
			level_3_8.default_time = 1;
			level_3_8.best_time = 0;
			level_3_8.star = 0;
			level_3_8.score = 0;
			level_3_8.complete = 0;
			level_3_8.cost = 15;
			level_3_8.load ();
			hash.Add (level_3_8.key, level_3_8);
			
			Level level_3_9 = new Level ();
			level_3_9.key = "level_3_9";
			level_3_9.have = 0;
			level_3_9.target_time = 45;
			level_3_9.default_time = 1;
			level_3_9.best_time = 0;
			level_3_9.star = 0;
			level_3_9.score = 0;
			level_3_9.complete = 0;
			level_3_9.cost = 15;
			level_3_9.load ();
			hash.Add (level_3_9.key, level_3_9);
			
			Level level_3_10 = new Level ();
			level_3_10.key = "level_3_10";
			level_3_10.have = 0;
			level_3_10.target_time = 45;
			level_3_10.default_time = 1;
			level_3_10.best_time = 0;
			level_3_10.star = 0;
			level_3_10.score = 0;
			level_3_10.complete = 0;
			level_3_10.cost = 15;
			level_3_10.load ();
			hash.Add (level_3_10.key, level_3_10);

			Level level_4_1 = new Level ();
			level_4_1.key = "level_4_1";
			level_4_1.have = 0;
			// Scene 4 returns to a target_time of 90 for level_4_1 to level_4_9, with cost 20.
			level_4_1.target_time = 90;
			level_4_1.default_time = 1;
			level_4_1.best_time = 0;
			level_4_1.star = 0;
			level_4_1.score = 0;
			level_4_1.complete = 0;
			level_4_1.cost = 20;
			level_4_1.load ();
			hash.Add (level_4_1.key, level_4_1);
			
			Level level_4_2 = new Level ();
			level_4_2.key = "level_4_2";
			level_4_2.have = 0;
			level_4_2.target_time = 90;
			level_4_2.default_time = 1;
			level_4_2.best_time = 0;
			level_4_2.star = 0;
			level_4_2.score = 0;
			level_4_2.complete = 0;
			level_4_2.cost = 20;
			level_4_2.load ();
			hash.Add (level_4_2.key, level_4_2);
			
			Level level_4_3 = new Level ();
			level_4_3.key = "level_4_3";
			level_4_3.have = 0;
			level_4_3.target_time = 90;
			level_4_3.default_time = 1;
			level_4_3.best_time = 0;
			level_4_3.star = 0;
			level_4_3.score = 0;
			level_4_3.complete = 0;
			level_4_3.cost = 20;
			level_4_3.load ();
			hash.Add (level_4_3.key, level_4_3);
			
			Level level_4_4 = new Level ();
			level_4_4.key = "level_4_4";
			level_4_4.have = 0;
			level_4_4.target_time = 90;
			level_4_4.default_time = 1;
			level_4_4.best_time = 0;
			level_4_4.star = 0;
			level_4_4.score = 0;
			level_4_4.complete = 0;
			level_4_4.cost = 20;
			level_4_4.load ();
			hash.Add (level_4_4.key, level_4_4);
			
			Level level_4_5 = new Level ();
			level_4_5.key = "level_4_5";
			level_4_5.have = 0;
			level_4_5.target_time = 90;
			level_4_5.default_time = 1;
			level_4_5.best_time = 0;
			level_4_5.star = 0;
			level_4_5.score = 0;
			level_4_5.complete = 0;
			level_4_5.cost = 20;
			level_4_5.load ();
			hash.Add (level_4_5.key, level_4_5);
			
			Level level_4_6 = new Level ();
			level_4_6.key = "level_4_6";
			level_4_6.have = 0;
			level_4_6.target_time = 90;
			level_4_6.default_time = 1;
			level_4_6.best_time = 0;
			level_4_6.star = 0;
			level_4_6.score = 0;
			level_4_6.complete = 0;
			level_4_6.cost = 20;
			level_4_6.load ();
			hash.Add (level_4_6.key, level_4_6);
			
			Level level_4_7 = new Level ();
			level_4_7.key = "level_4_7";
			level_4_7.have = 0;
			level_4_7.target_time = 90;
			level_4_7.default_time = 1;
			level_4_7.best_time = 0;
			level_4_7.star = 0;
			level_4_7.score = 0;
			level_4_7.complete = 0;
			level_4_7.cost = 20;
			level_4_7.load ();
			hash.Add (level_4_7.key, level_4_7);

			
			Level level_4_8 = new Level ();
			level_4_8.key = "level_4_8";
			level_4_8.have = 0;
			level_4_8.target_time = 90;
			level_4_8.default_time = 1;
			level_4_8.best_time = 0;
			level_4_8.star = 0;
			level_4_8.score = 0;
			level_4_8.complete = 0;
			level_4_8.cost = 20;
			level_4_8.load ();
			hash.Add (level_4_8.key, level_4_8);
			
			Level level_4_9 = new Level ();
			level_4_9.key = "level_4_9";
			level_4_9.have = 0;
			level_4_9.target_time = 90;
			level_4_9.default_time = 1;
			level_4_9.best_time = 0;
			level_4_9.star = 0;
			level_4_9.score = 0;
			level_4_9.complete = 0;
			level_4_9.cost = 20;
			level_4_9.load ();
			hash.Add (level_4_9.key, level_4_9);
			
			Level level_4_10 = new Level ();
			level_4_10.key = "level_4_10";
			level_4_10.have = 0;
			// level_4_10 has the longest target_time of all forty levels, 150.
			level_4_10.target_time = 150;
			level_4_10.default_time = 1;
			level_4_10.best_time = 0;
			level_4_10.star = 0;
			level_4_10.score = 0;
			level_4_10.complete = 0;
			level_4_10.cost = 20;
			level_4_10.load ();
			hash.Add (level_4_10.key, level_4_10);
			
			// Six coin packs are priced in diamonds. The rate is 50 coins per diamond for 20→1000,
			// 50→2500, 120→6000 and 1400→70000. It is 48 per diamond for 250→12000 and about 49.2
			// for 650→32000.
			Coin coin1 = new Coin ();
			coin1.key = "coin1";
			coin1.cost_diamond = 20;
			// tips holds the coin amount written as text. It must be changed along with coin, or
			// the two will disagree.
			coin1.tips = "1000";
			coin1.coin = 1000;
			coin1.load ();
			hash.Add (coin1.key, coin1);
			
			Coin coin2 = new Coin ();
			coin2.key = "coin2";
			coin2.cost_diamond = 50;
			coin2.tips = "2500";
			coin2.coin = 2500;
			coin2.load ();
			hash.Add (coin2.key, coin2);
			
			Coin coin3 = new Coin ();
			coin3.key = "coin3";
			coin3.cost_diamond = 120;
			coin3.tips = "6000";
			coin3.coin = 6000;
			coin3.load ();
			hash.Add (coin3.key, coin3);
			
			Coin coin4 = new Coin ();
			coin4.key = "coin4";
			coin4.cost_diamond = 250;
			coin4.tips = "12000";
			coin4.coin = 12000;
			coin4.load ();
			hash.Add (coin4.key, coin4);
			
			Coin coin5 = new Coin ();
			coin5.key = "coin5";
			coin5.cost_diamond = 650;
			coin5.tips = "32000";
			coin5.coin = 32000;
			coin5.load ();
			hash.Add (coin5.key, coin5);
			
			Coin coin6 = new Coin ();
			coin6.key = "coin6";
			coin6.cost_diamond = 1400;
			coin6.tips = "70000";
			coin6.coin = 70000;
			coin6.load ();
			hash.Add (coin6.key, coin6);
			
			// Six diamond packs are priced in cost as a float. Their diamond amounts (20, 50, 120,
			// 250, 650, 1400) are the same numbers as cost_diamond on coin1 to coin6. So each
			// diamond pack gives exactly the diamonds needed for the coin pack at the same
			// position.
			Buck diamond1 = new Buck ();
			diamond1.key = "diamond1";
			// 1.99f is stored as the nearest float value, not exactly 1.99. An exact comparison,
			// or formatting without rounding, can show a tiny difference.
			diamond1.cost = 1.99f;
			// As with the coin packs, tips repeats the diamond amount as text and must be kept in
			// step with diamond.
			diamond1.tips = "20";
			diamond1.diamond = 20;
			diamond1.load ();
			hash.Add (diamond1.key, diamond1);
			
			Buck diamond2 = new Buck ();
			diamond2.key = "diamond2";
			diamond2.cost = 4.99f;
			diamond2.tips = "50";
			diamond2.diamond = 50;
			diamond2.load ();
			hash.Add (diamond2.key, diamond2);
			
			Buck diamond3 = new Buck ();
			diamond3.key = "diamond3";
			diamond3.cost = 9.99f;
			diamond3.tips = "120";
			diamond3.diamond = 120;
			diamond3.load ();
			hash.Add (diamond3.key, diamond3);
			
			Buck diamond4 = new Buck ();
			diamond4.key = "diamond4";
			diamond4.cost = 19.99f;
			diamond4.tips = "250";
			diamond4.diamond = 250;
			diamond4.load ();
			hash.Add (diamond4.key, diamond4);
			
			Buck diamond5 = new Buck ();
			diamond5.key = "diamond5";
			diamond5.cost = 49.99f;
			diamond5.tips = "650";
			diamond5.diamond = 650;
			diamond5.load ();
			hash.Add (diamond5.key, diamond5);
			
			Buck diamond6 = new Buck ();
			diamond6.key = "diamond6";
			diamond6.cost = 99.99f;
			diamond6.tips = "1400";
			diamond6.diamond = 1400;
			diamond6.load ();
			hash.Add (diamond6.key, diamond6);

			// Ten seeded leaderboard rows have num 1 to 10. meter falls strictly from 1000 to 55
			// as num rises. time does not follow that order (64, 121, 50, 83, 215, ...), so the
			// seeded rows are ranked by meter, not by time.
			MyRank rank1 = new MyRank ();
			rank1.key = "rank1";
			rank1.time = 64;
			// All ten seeded rows use the same name. Only key and num tell them apart.
			rank1.name = "com";
			rank1.meter = 1000;
			// num repeats the digits at the end of the key, so rank10 has num 10.
			rank1.num = 1;
			rank1.load ();
			hash.Add (rank1.key, rank1);
			
			MyRank rank2 = new MyRank ();
			rank2.key = "rank2";
			rank2.time = 121;
			rank2.name = "com";
			rank2.meter = 628;
			rank2.num = 2;
			rank2.load ();
			hash.Add (rank2.key, rank2);
			
			MyRank rank3 = new MyRank ();
			rank3.key = "rank3";
			rank3.time = 50;
			rank3.name = "com";
			rank3.meter = 589;
			rank3.num = 3;
			rank3.load ();
			hash.Add (rank3.key, rank3);
			
			MyRank rank4 = new MyRank ();
			rank4.key = "rank4";
			rank4.time = 83;
			rank4.name = "com";
			rank4.meter = 536;
			rank4.num = 4;
			rank4.load ();
			hash.Add (rank4.key, rank4);
			
			MyRank rank5 = new MyRank ();
			rank5.key = "rank5";
			rank5.time = 215;
			rank5.name = "com";
			rank5.meter = 402;
			rank5.num = 5;
			rank5.load ();
			hash.Add (rank5.key, rank5);
			
			MyRank rank6 = new MyRank ();
			rank6.key = "rank6";
			rank6.time = 207;
			rank6.name = "com";
			rank6.meter = 353;
			rank6.num = 6;
			rank6.load ();
			hash.Add (rank6.key, rank6);
			
			MyRank rank7 = new MyRank ();
			rank7.key = "rank7";
			rank7.time = 318;
			rank7.name = "com";
			rank7.meter = 271;
			rank7.num = 7;
			rank7.load ();
			hash.Add (rank7.key, rank7);
			
			MyRank rank8 = new MyRank ();
			rank8.key = "rank8";
			rank8.time = 429;
			rank8.name = "com";
			rank8.meter = 197;
			rank8.num = 8;
			rank8.load ();
			hash.Add (rank8.key, rank8);
			
			MyRank rank9 = new MyRank ();
			rank9.key = "rank9";
			rank9.time = 156;
			rank9.name = "com";
			rank9.meter = 124;
			rank9.num = 9;
			rank9.load ();
			hash.Add (rank9.key, rank9);
			
			MyRank rank10 = new MyRank ();
			rank10.key = "rank10";
			rank10.time = 782;
			rank10.name = "com";
			rank10.meter = 55;
			rank10.num = 10;
			rank10.load ();
			hash.Add (rank10.key, rank10);
			
			// Seven daily rewards, Day1 to Day7, carry cash of 150, 300, 400, 500, 600, 800 and
			// 1000. The steps between days are 150, 100, 100, 100, 200 and 200, and the seven days
			// total 3750.
			DateAward date_award_1 = new DateAward ();
			date_award_1.key = "date_award_1";
			date_award_1.cash = 150;
			// tips is a display label only. The day order comes from the digit at the end of the
			// key.
			date_award_1.tips = "Day1";
			date_award_1.load ();
			hash.Add (date_award_1.key, date_award_1);
			
			DateAward date_award_2 = new DateAward ();
			date_award_2.key = "date_award_2";
			date_award_2.cash = 300;
			date_award_2.tips = "Day2";
			date_award_2.load ();
			hash.Add (date_award_2.key, date_award_2);
			
			DateAward date_award_3 = new DateAward ();
			date_award_3.key = "date_award_3";
			date_award_3.cash = 400;
			date_award_3.tips = "Day3";
			date_award_3.load ();
			hash.Add (date_award_3.key, date_award_3);
			
			DateAward date_award_4 = new DateAward ();
			date_award_4.key = "date_award_4";
			date_award_4.cash = 500;
			date_award_4.tips = "Day4";
			date_award_4.load ();
			hash.Add (date_award_4.key, date_award_4);
			
			DateAward date_award_5 = new DateAward ();
			date_award_5.key = "date_award_5";
			date_award_5.cash = 600;
			date_award_5.tips = "Day5";
			date_award_5.load ();
			hash.Add (date_award_5.key, date_award_5);
			
			DateAward date_award_6 = new DateAward ();
			date_award_6.key = "date_award_6";
			date_award_6.cash = 800;
			date_award_6.tips = "Day6";
			date_award_6.load ();
			hash.Add (date_award_6.key, date_award_6);
			
			DateAward date_award_7 = new DateAward ();
			date_award_7.key = "date_award_7";
			date_award_7.cash = 1000;
			date_award_7.tips = "Day7";
			date_award_7.load ();
			hash.Add (date_award_7.key, date_award_7);

			// All twenty-seven achievements start with have = 0 and complete = 0. target_num
			// matches the count in each description, for example 1 for the tutorial and 30 for
			// "Get 30 stars.". reward ranges from 1 to 20.
			Achievement a1 = new Achievement ();
			a1.key = "achievement01";
			a1.name = "Complete tutorial";
			a1.description = "Complete tutorial";
			a1.reward = 10;
			a1.have = 0;
			a1.complete = 0;
			a1.icon = "chengjiu_12";
			a1.target_num = 1;
			a1.load ();
			hash.Add (a1.key, a1);
			
			Achievement a2 = new Achievement ();
			a2.key = "achievement02";
			a2.name = "Just Love it";
			// The "\n" splits the description over two lines. target_num 300 equals the described
			// 5 minutes in seconds (5 × 60).
			a2.description = "Play the game\nfor 5 minutes.";
			a2.reward = 2;
			a2.have = 0;
			a2.complete = 0;
			a2.icon = "chengjiu_6";
			a2.target_num = 300;
			a2.load ();
			hash.Add (a2.key, a2);
			
			Achievement a3 = new Achievement ();
			a3.key = "achievement03";
			a3.name = "Immersive";
			a3.description = "Play the game\nfor 1 hours.";
			a3.reward = 5;
			a3.have = 0;
			a3.complete = 0;
			a3.icon = "chengjiu_6";
			// 3600 is the described 1 hour in seconds (60 × 60), twelve times the target of
			// achievement02.
			a3.target_num = 3600;
			a3.load ();
			hash.Add (a3.key, a3);
			
			Achievement a4 = new Achievement ();
			a4.key = "achievement04";
			a4.name = "Addictive";
			a4.description = "Play the game\ncontinuously for 7 days.";
			a4.reward = 10;
			a4.have = 0;
			a4.complete = 0;
			a4.icon = "chengjiu_2";
			// achievement04 and achievement05 both use 7, matching the 7 days in their
			// descriptions, but each has its own icon and reward.
			a4.target_num = 7;
			a4.load ();
			hash.Add (a4.key, a4);
			
			Achievement a5 = new Achievement ();
			a5.key = "achievement05";
			a5.name = "Welcome Back";
			a5.description = "Not play the\ngame for 7 days.";
			a5.reward = 5;
			a5.have = 0;
			a5.complete = 0;
			a5.icon = "chengjiu_3";
			a5.target_num = 7;
			a5.load ();
			hash.Add (a5.key, a5);
			
			Achievement a6 = new Achievement ();
			a6.key = "achievement06";
			a6.name = "Novice Runner";
			a6.description = "Complete Scene 1";
			a6.reward = 5;
			a6.have = 0;
			a6.complete = 0;
			a6.icon = "chengjiu_4";
			// The four scene achievements (06 to 09) each have target_num 1 and share icon
			// chengjiu_4. Their reward is 5 times the scene number: 5, 10, 15, 20.
			a6.target_num = 1;
			a6.load ();
			hash.Add (a6.key, a6);
			Achievement a7 = new Achievement ();
			a7.key = "achievement07";
			a7.name = "Rookie Runner";
			a7.description = "Complete Scene 2";
			a7.reward = 10;
			a7.have = 0;
			a7.complete = 0;
			a7.icon = "chengjiu_4";
			a7.target_num = 1;
			a7.load ();
			hash.Add (a7.key, a7);
			
			Achievement a8 = new Achievement ();
			a8.key = "achievement08";
			a8.name = "Mavin Runner";
			a8.description = "Complete Scene 3";
			a8.reward = 15;
			a8.have = 0;
			a8.complete = 0;
			a8.icon = "chengjiu_4";
			a8.target_num = 1;
			a8.load ();
			hash.Add (a8.key, a8);
			
			Achievement a9 = new Achievement ();
			a9.key = "achievement09";
			a9.name = "Amazing Runner";
			a9.description = "Complete Scene 4";
			a9.reward = 20;
			a9.have = 0;
			a9.complete = 0;
			a9.icon = "chengjiu_4";
			a9.target_num = 1;
			a9.load ();
			hash.Add (a9.key, a9);
			
			Achievement a10 = new Achievement ();
			a10.key = "achievement10";
			a10.name = "Survior";
			a10.description = "Rivive 1 times.";
			// The five revive achievements (10 to 14) have targets 1, 5, 10, 50 and 100, rewards
			// 1, 2, 3, 5 and 10, and share icon chengjiu_5.
			a10.reward = 1;
			a10.have = 0;
			a10.complete = 0;
			a10.icon = "chengjiu_5";
			a10.target_num = 1;
			a10.load ();
			hash.Add (a10.key, a10);
			
			Achievement a11 = new Achievement ();
			a11.key = "achievement11";
			a11.name = "Brave Survior";
			a11.description = "Rivive 5 times.";
			a11.reward = 2;
			a11.have = 0;
			a11.complete = 0;
			a11.icon = "chengjiu_5";
			a11.target_num = 5;
			a11.load ();
			hash.Add (a11.key, a11);
			
			Achievement a12 = new Achievement ();
			a12.key = "achievement12";
			a12.name = "Super Survior";
			a12.description = "Rivive 10 times.";
			a12.reward = 3;
			a12.have = 0;
			a12.complete = 0;
			a12.icon = "chengjiu_5";
			a12.target_num = 10;
			a12.load ();
			hash.Add (a12.key, a12);
			
			Achievement a13 = new Achievement ();
			a13.key = "achievement13";
			a13.name = "Amazing Survior";
			a13.description = "Rivive 50 times.";
			a13.reward = 5;
			a13.have = 0;
			a13.complete = 0;
			a13.icon = "chengjiu_5";
			a13.target_num = 50;
			a13.load ();
			hash.Add (a13.key, a13);
			
			Achievement a14 = new Achievement ();
			a14.key = "achievement14";
			a14.name = "Crazy Survior";
			a14.description = "Rivive 100 times.";
			a14.reward = 10;
			a14.have = 0;
			a14.complete = 0;
			a14.icon = "chengjiu_5";
			a14.target_num = 100;
			a14.load ();
			hash.Add (a14.key, a14);
			
			Achievement a15 = new Achievement ();
			a15.key = "achievement15";
			a15.name = "Bronze";
			a15.description = "Get 30 stars.";
			a15.reward = 2;
			a15.have = 0;
			a15.complete = 0;
			a15.icon = "chengjiu_7";
			// The four star achievements (15 to 18) step their targets by 30 (30, 60, 90, 120) and
			// share icon chengjiu_7.
			a15.target_num = 30;
			a15.load ();
			hash.Add (a15.key, a15);
			
			Achievement a16 = new Achievement ();
			a16.key = "achievement16";
			a16.name = "Silver";
			a16.description = "Get 60 stars.";
			a16.reward = 3;
			a16.have = 0;
			a16.complete = 0;
			a16.icon = "chengjiu_7";
			a16.target_num = 60;
			a16.load ();
			hash.Add (a16.key, a16);
			
			Achievement a17 = new Achievement ();
			a17.key = "achievement17";
			a17.name = "Golden";
			a17.description = "Get 90 stars.";
			a17.reward = 5;
			a17.have = 0;
			a17.complete = 0;
			a17.icon = "chengjiu_7";
			a17.target_num = 90;
			a17.load ();
			hash.Add (a17.key, a17);
			
			Achievement a18 = new Achievement ();
			a18.key = "achievement18";
			a18.name = "Legend";
			a18.description = "Get 120 stars.";
			a18.reward = 10;
			a18.have = 0;
			a18.complete = 0;
			a18.icon = "chengjiu_7";
			a18.target_num = 120;
			a18.load ();
			hash.Add (a18.key, a18);
			
			Achievement a19 = new Achievement ();
			a19.key = "achievement19";
			a19.name = "Running Mania";
			a19.description = "Knock down\n30 times.";
			a19.reward = 1;
			a19.have = 0;
			a19.complete = 0;
			a19.icon = "chengjiu_8";
			// The five knock-down achievements (19 to 23) have targets 30, 50, 100, 300 and 500,
			// rewards 1, 2, 3, 5 and 10, and share icon chengjiu_8.
			a19.target_num = 30;
			a19.load ();
			hash.Add (a19.key, a19);
			
			Achievement a20 = new Achievement ();
			a20.key = "achievement20";
			a20.name = "Running Fever";
			a20.description = "Knock down\n50 times.";
			a20.reward = 2;
			a20.have = 0;
			a20.complete = 0;
			a20.icon = "chengjiu_8";
			a20.target_num = 50;
			a20.load ();
			hash.Add (a20.key, a20);
			
			Achievement a21 = new Achievement ();
			a21.key = "achievement21";
			a21.name = "Running Extreme";
			a21.description = "Knock down\n100 times.";
			a21.reward = 3;
			a21.have = 0;
			a21.complete = 0;
			a21.icon = "chengjiu_8";
			a21.target_num = 100;
			a21.load ();
			hash.Add (a21.key, a21);
			
			Achievement a22 = new Achievement ();
			a22.key = "achievement22";
			a22.name = "Running Craze";
			a22.description = "Knock down\n300 times.";
			a22.reward = 5;
			a22.have = 0;
			a22.complete = 0;
			a22.icon = "chengjiu_8";
			a22.target_num = 300;
			a22.load ();
			hash.Add (a22.key, a22);
			
			Achievement a23 = new Achievement ();
			a23.key = "achievement23";
			a23.name = "Running Legends";
			a23.description = "Knock down\n500 times.";
			a23.reward = 10;
			a23.have = 0;
			a23.complete = 0;
			a23.icon = "chengjiu_8";
			a23.target_num = 500;
			a23.load ();
			hash.Add (a23.key, a23);
			
			Achievement a24 = new Achievement ();
			a24.key = "achievement24";
			a24.name = "Customization";
			a24.description = "Purchase a\ncustomization item.";
			a24.reward = 5;
			a24.have = 0;
			a24.complete = 0;
			a24.icon = "chengjiu_10";
			// The purchase achievements (24 to 26) each need one purchase and each give a reward
			// of 5, with a separate icon apiece.
			a24.target_num = 1;
			a24.load ();
			hash.Add (a24.key, a24);
			
			Achievement a25 = new Achievement ();
			a25.key = "achievement25";
			a25.name = "Attribute++";
			a25.description = "Purchase a\nnew character.";
			a25.reward = 5;
			a25.have = 0;
			a25.complete = 0;
			a25.icon = "chengjiu_11";
			a25.target_num = 1;
			a25.load ();
			hash.Add (a25.key, a25);
			
			Achievement a26 = new Achievement ();
			a26.key = "achievement26";
			a26.name = "Special Booster";
			a26.description = "Purchase a\nspecial booster.";
			a26.reward = 5;
			a26.have = 0;
			a26.complete = 0;
			a26.icon = "chengjiu_9";
			a26.target_num = 1;
			a26.load ();
			hash.Add (a26.key, a26);
			
			Achievement a27 = new Achievement ();
			a27.key = "achievement27";
			a27.name = "Free Coins";
			a27.description = "Get 9999\ncoins for free.";
			a27.reward = 5;
			a27.have = 0;
			a27.complete = 0;
			a27.icon = "chengjiu_1";
			// 9999 matches the coin count named in the description. It is the largest target_num
			// of all twenty-seven.
			a27.target_num = 9999;
			a27.load ();
			hash.Add (a27.key, a27);
			
			// Fourteen hint texts use keys Tip_1 to Tip_14. Unlike every other key here, these
			// begin with a capital letter. Lookups are case-sensitive, so a request for "tip_1"
			// finds nothing, and the Hashtable indexer returns null.
			Tips t1 = new Tips ();
			t1.key = "Tip_1";
			// text is the only field a tip sets besides key.
			t1.text = "Slide your left thumb right to run.";
			t1.load ();
			hash.Add (t1.key, t1);
			
			Tips t2 = new Tips ();
			t2.key = "Tip_2";
			t2.text = "Slide your left thumb to move backwards or forwards.";
			t2.load ();
			hash.Add (t2.key, t2);
			
			Tips t3 = new Tips ();
			t3.key = "Tip_3";
			t3.text = "Tap the right side of the screen to jump.";
			t3.load ();
			hash.Add (t3.key, t3);
			
			Tips t4 = new Tips ();
			t4.key = "Tip_4";
			t4.text = "Slide your left thumb down  to crouch.";
			t4.load ();
			hash.Add (t4.key, t4);
			
			Tips t5 = new Tips ();
			t5.key = "Tip_5";
			t5.text = "When you are moving you will jump forwards.";
			t5.load ();
			hash.Add (t5.key, t5);
			
			Tips t6 = new Tips ();
			t6.key = "Tip_6";
			t6.text = "If you get stuck on something, tap the screen to shake yourself off.";
			t6.load ();
			hash.Add (t6.key, t6);


			Tips t7 = new Tips ();
			t7.key = "Tip_7";
			t7.text = "Pass through hammers to get the collection.";
			t7.load ();
			hash.Add (t7.key, t7);
			
			Tips t8 = new Tips ();
			t8.key = "Tip_8";
			t8.text = "Sometimes you could lie on the edge of platforms.";
			t8.load ();
			hash.Add (t8.key, t8);
			
			Tips t9 = new Tips ();
			t9.key = "Tip_9";
			t9.text = "Be careful on the falling ball, they never miss on slow man.";
			t9.load ();
			hash.Add (t9.key, t9);
			
			Tips t10 = new Tips ();
			t10.key = "Tip_10";
			// Tip_10 and Tip_2 both describe sliding the left thumb; they are separate entries
			// with separate keys.
			t10.text = "Adjust your jump in mid air by sliding your left thumb sideways.";
			t10.load ();
			hash.Add (t10.key, t10);

			Tips t11 = new Tips ();
			t11.key = "Tip_11";
			t11.text = "You can not choose a character you have not buy to start a game.";
			t11.load ();
			hash.Add (t11.key, t11);
			
			Tips t12 = new Tips ();
			t12.key = "Tip_12";
			t12.text = "Use boosters will make your chanllenge easier.";
			t12.load ();
			hash.Add (t12.key, t12);
			
			Tips t13 = new Tips ();
			t13.key = "Tip_13";
			t13.text = "You will lost one star when you run over time.";
			t13.load ();
			hash.Add (t13.key, t13);
			
			Tips t14 = new Tips ();
			t14.key = "Tip_14";
			t14.text = "Game setting can reopen the replay mode.";
			t14.load ();
			// This is the final entry. When the constructor returns, all 133 objects are in the
			// table, and this class adds or removes none after that.
			hash.Add (t14.key, t14);
		}
	}
}
