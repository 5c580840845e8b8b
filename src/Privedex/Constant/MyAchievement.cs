/*
 * Keeps the player's progress counters and grants achievements when a counter crosses a threshold.
 * The single lazily built instance loads achievement records 1–27 from MyEnvironment and restores
 * each counter from FileUtils, where every value is stored under "MyAchievement" plus the field
 * name. Each counter setter saves the new value and calls Complete with fixed ids. Complete marks
 * an achievement done only once, reporting it to FlurryLogger and the onAchievementComplete event
 * first. Freshman, Star and Scene_complete read straight from MyEnvironment.
 */
using UnityEngine;
using System;
using Jalrinor.Cs;
using Privedex.Info;

namespace Privedex.Constant
{        
    public class MyAchievement
    {
        public delegate void OnAchievementComplete(Achievement a);
        public event OnAchievementComplete onAchievementComplete;
        float once_time;
        float total_time;
        int continuous_days;
        int no_game_days;//连续几天没玩
        int revive_times;
        int down_times;
        int buy_cloth_times;
        int buy_character_times;
        int buy_item_times;
        int get_free_coins;

        FileUtils data;
        Privedex.Info.Achievement []achievements;

        private static MyAchievement instance;

        private MyEnvironment environment;
        private MyAchievement()
        {
            //get things 
            environment = MyEnvironment.GetInstance();
            data = FileUtils.getInstance();
            // Length 28 lets ids 1–27 index directly; slot 0 stays null.
            achievements = new Privedex.Info.Achievement[28];
            for (int i = 1; i <= 27; i++)
            {
                achievements[i] = environment.getAchievement(i);
            }

            //read saved values
            string value = read("once_time");
            if (value != null)
            {
                once_time = float.Parse(value);
            }
            value = read("total_time");
            if (value != null)
            {
                total_time = float.Parse(value);
            }
            value = read("continuous_days");
            if (value != null)
            {
                continuous_days = int.Parse(value);
            }
            value = read("revive_times");
            if (value != null)
            {
                revive_times = int.Parse(value);
            }

            value = read("down_times");
            if (value != null)
            {
                down_times = int.Parse(value);
            }
            value = read("buy_cloth_times");
            if (value != null)
            {
                buy_cloth_times = int.Parse(value);
            }
            value = read("buy_character_times");
            if (value != null)
            {
                buy_character_times = int.Parse(value);
            }
            value = read("buy_item_times");
            if (value != null)
            {
                buy_item_times = int.Parse(value);
            }
            value = read("get_free_coins");
            if (value != null)
            {
                get_free_coins = int.Parse(value);
            }
            value = read("no_game_days");
            if (value != null)
            {
                no_game_days = int.Parse(value);
            }
            
        }
        /// <summary>
        /// Builds the instance on the first call, so that caller pays for loading every achievement
        /// and saved value.
        /// </summary>
        public static MyAchievement GetInstance()
        {
            if (instance == null)
            {
                instance = new MyAchievement();
            }
            return instance;
        }
        void write(string name, System.Object o)
        {
            // For example, name "down_times" is stored as "MyAchievementdown_times".
            data.WriteFile("MyAchievement" + name, o);
        }

        string read(string name)
        {
            return data.ReadFile("MyAchievement" + name);
        }

        /// <summary>
        /// 新手引导
        /// </summary>
        public int Freshman
        {
            get
            {
                // Maps environment.Freshman true to 0 and false to 1.
                return environment.Freshman ? 0 : 1;
            }
        }

        /// <summary>
        /// 一局游戏时间 最大
        /// </summary>
        public float Once_time
        {
            get
            {
                return once_time;
            }
            set
            {
                // Keeps only a new best. With 250 stored, setting 320 saves it and grants
                // achievement 2, while a later 200 is ignored and nothing is written.
                if (value > once_time)
                {
                    once_time = value;
                    write("once_time", value);
                    if (once_time >= 300)
                    {
                        Complete(2);
                    }
                }
            }
        }
        /// <summary>
        /// 总时间
        /// </summary>
        public float Total_time
        {
            get
            {
                return total_time;
            }
            set
            {
                // Only a larger total is accepted. Unlike Once_time, Complete runs here before the
                // value is written.
                if (value > total_time)
                {                    
					total_time = value;
					if(total_time>=3600){
                        Complete(3);
                    }
					write("total_time", value);
				}
            }
        }

        /// <summary>
        /// 连续玩几天
        /// </summary>
        public int Continuous_days
        {
            get
            {
                return continuous_days;
            }
            set
            {
                // Always stored as given, even when smaller than before. Any value of 7 or more
                // grants achievement 4.
                continuous_days = value;
                write("continuous_days", value);
                if (continuous_days >= 7)
                {
                    Complete(4);
                }
            }
        }

        /// <summary>
        /// 复活次数
        /// </summary>
        public int Revive_times
        {
            get
            {
                return revive_times;
            }
            set
            {
                revive_times = value;
                write("revive_times", value);
                // Thresholds are checked independently, so setting 12 calls Complete for 10, 11
                // and 12 in one go. Ids that are already done are skipped inside Complete.
                if (revive_times >= 1)
                {
                    Complete(10);
                }
                if (revive_times >= 5)
                {
                    Complete(11);
                }
                if (revive_times >= 10)
                {
                    Complete(12);
                }
                if (revive_times >= 50)
                {
                    Complete(13);
                }
                if (revive_times >= 100)
                {
                    Complete(14);
                }
            }
        }
        public int Star
        {
            get
            {
                // Passes environment.Star through unchanged; there is no setter or saved copy
                // here.
                return environment.Star;
            }
        }
        
        /// <summary>
        /// 摔倒次数
        /// </summary>
        public int Down_times
        {
            get
            {
                return down_times;
            }
            set
            {
                // Same pattern as Revive_times: setting 120 grants ids 19, 20 and 21.
                down_times = value;
                write("down_times", value);
                if (down_times >= 30)
                {
                    Complete(19);
                }
                if (down_times >= 50)
                {
                    Complete(20);
                }
                if (down_times >= 100)
                {
                    Complete(21);
                }
                if (down_times >= 300)
                {
                    Complete(22);
                }
                if (down_times >= 500)
                {
					Complete(23);
				}
			}
		}

		/// <summary>
		/// num must be 1–27: 0 hits the empty slot, and 28 or more is outside the array. Because
		/// the complete flag is checked first, setters can call this every time a threshold holds,
		/// and only the first call has an effect.
		/// </summary>
		public void Complete(int num){	
			Achievement a=achievements[num];
			if(a.complete==0){
				Singleton<FlurryLogger>.Instance.Achievement_Complete(environment.game_days,achievements[num].name);
				if(onAchievementComplete!=null){
                    onAchievementComplete(a);
                }
                // The flag is set and saved after the event, so a handler still sees complete as
                // 0.
                a.complete = 1;
                a.save();
            }
        }
        /// <summary>
        /// 购买服装次数
        /// </summary>
        public int Buy_cloth_times
        {
            get
            {
                return buy_cloth_times;
            }
            set
            {
                // Any first purchase (a value of 1 or more) grants 24. The character and item
                // setters below follow the same rule with 25 and 26.
                buy_cloth_times = value;
                write("buy_cloth_times", value);
                if (buy_cloth_times >= 1)
                {
                    Complete(24);
                }
            }
        }
        public int Buy_character_times
        {
            get
            {
                return buy_character_times;
            }
            set
            {
                buy_character_times = value;
                write("buy_character_times", value);
                if (buy_character_times >= 1)
                {
                    Complete(25);
                }
            }
        }
        public int Buy_item_times
        {
            get
            {
                return buy_item_times;
            }
            set
            {
                buy_item_times = value;
                write("buy_item_times", value);
                if (buy_item_times >= 1)
                {
                    Complete(26);
                }
            }
        }
        public int Get_free_coins
        {
            get
            {
                return get_free_coins;
            }
            set
            {
                get_free_coins = value;
                write("get_free_coins", value);
                // Achievement 27 needs at least 9999 free coins.
                if (get_free_coins >= 9999)
                {
                    Complete(27);
                }
            }
        }
        public int No_game_days
        {
            get
            {
                return no_game_days;
            }
            set
            {
                // Uses >= rather than >, so an equal value is written again and a smaller one is
                // ignored. Seven or more grants achievement 5.
                if (value >= no_game_days)
                {
                    no_game_days = value;
                    write("no_game_days", value);
                    if (no_game_days >= 7)
                    {
                        Complete(5);
                    }
                }
            }
        }
        public int Scene_complete(int num)
        {
            // Returns 1 only when the scene's complete value is exactly 1023; any other value,
            // larger ones included, gives 0.
            return environment.getScene(num).complete == 1023 ? 1 : 0;
        }
    }
}
