/// <summary>
/// Gathers the Play Games achievement ids and the single leaderboard id as string constants, so
/// calling code refers to each one by name instead of repeating the text. Each value must equal the
/// id the service assigned to that achievement or leaderboard, or reports against it are not
/// matched. Because they are const, the values are copied into every call site when compiled, so a
/// change reaches callers only after they are rebuilt. The members carry no order or grouping,
/// nothing indexes them, and only the name prefix tells achievements from the leaderboard.
/// </summary>
public static class GPGSIds {
	/// <summary>
	/// Names are achievement_ followed by the achievement title in lowercase snake case; keep that
	/// form when adding one, because callers spell these names directly.
	/// </summary>
	public const string achievement_butcher_for_meat = "YOUR_ACHIEVEMENT_BUTCHER_FOR_MEAT_ID";
	public const string achievement_what_was_it = "YOUR_ACHIEVEMENT_WHAT_WAS_IT_ID";
	public const string achievement_in_the_meat = "YOUR_ACHIEVEMENT_IN_THE_MEAT_ID";
	public const string achievement_zombie_killer = "YOUR_ACHIEVEMENT_ZOMBIE_KILLER_ID";
	public const string achievement_zombie_liquidator = "YOUR_ACHIEVEMENT_ZOMBIE_LIQUIDATOR_ID";
	public const string achievement_happy_summer = "YOUR_ACHIEVEMENT_HAPPY_SUMMER_ID";
	public const string achievement_to_the_foot = "YOUR_ACHIEVEMENT_TO_THE_FOOT_ID";
	public const string achievement_communicative = "YOUR_ACHIEVEMENT_COMMUNICATIVE_ID";
	public const string achievement_first_experience = "YOUR_ACHIEVEMENT_FIRST_EXPERIENCE_ID";
	public const string achievement_something_i_can_do = "YOUR_ACHIEVEMENT_SOMETHING_I_CAN_DO_ID";
	public const string achievement_the_infected_army = "YOUR_ACHIEVEMENT_THE_INFECTED_ARMY_ID";
	public const string achievement_lots_of_meetings = "YOUR_ACHIEVEMENT_LOTS_OF_MEETINGS_ID";
	/// <summary>
	/// This is the only leaderboard constant. Every other member is an achievement id, so scoring
	/// code has exactly one target in this class.
	/// </summary>
	public const string leaderboard_the_longest_lived = "YOUR_LEADERBOARD_THE_LONGEST_LIVED_ID";
	public const string achievement_rich = "YOUR_ACHIEVEMENT_RICH_ID";
	public const string achievement_happy_new_year = "YOUR_ACHIEVEMENT_HAPPY_NEW_YEAR_ID";
	public const string achievement_in_search_of_gold = "YOUR_ACHIEVEMENT_IN_SEARCH_OF_GOLD_ID";
	public const string achievement_glutton = "YOUR_ACHIEVEMENT_GLUTTON_ID";
	public const string achievement_the_first_meeting = "YOUR_ACHIEVEMENT_THE_FIRST_MEETING_ID";
	public const string achievement_tomb_raider = "YOUR_ACHIEVEMENT_TOMB_RAIDER_ID";
	public const string achievement_hundred_stories = "YOUR_ACHIEVEMENT_HUNDRED_STORIES_ID";
	public const string achievement_at_the_top_of_evolution = "YOUR_ACHIEVEMENT_AT_THE_TOP_OF_EVOLUTION_ID";
	public const string achievement_this_is_only_the_beginning = "YOUR_ACHIEVEMENT_THIS_IS_ONLY_THE_BEGINNING_ID";
	public const string achievement_fear_of_zombies = "YOUR_ACHIEVEMENT_FEAR_OF_ZOMBIES_ID";
	public const string achievement_for_pocket_expenses = "YOUR_ACHIEVEMENT_FOR_POCKET_EXPENSES_ID";
	public const string achievement_extractor = "YOUR_ACHIEVEMENT_EXTRACTOR_ID";
	public const string achievement_luck = "YOUR_ACHIEVEMENT_LUCK_ID";
	public const string achievement_real_thirst = "YOUR_ACHIEVEMENT_REAL_THIRST_ID";
	public const string achievement_zombie_crusher = "YOUR_ACHIEVEMENT_ZOMBIE_CRUSHER_ID";
	public const string achievement_doctors_conspiracy = "YOUR_ACHIEVEMENT_DOCTORS_CONSPIRACY_ID";
	public const string achievement_lover_to_have_a_bite = "YOUR_ACHIEVEMENT_LOVER_TO_HAVE_A_BITE_ID";
	public const string achievement_an_experienced_fighter = "YOUR_ACHIEVEMENT_AN_EXPERIENCED_FIGHTER_ID";
	public const string achievement_im_a_legend = "YOUR_ACHIEVEMENT_IM_A_LEGEND_ID";
	public const string achievement_toughie = "YOUR_ACHIEVEMENT_TOUGHIE_ID";
	public const string achievement_plague_doctor = "YOUR_ACHIEVEMENT_PLAGUE_DOCTOR_ID";
	public const string achievement_sniper = "YOUR_ACHIEVEMENT_SNIPER_ID";
	public const string achievement_water_sample = "YOUR_ACHIEVEMENT_WATER_SAMPLE_ID";
	public const string achievement_stay_alive = "YOUR_ACHIEVEMENT_STAY_ALIVE_ID";
	public const string achievement_target_yourself = "YOUR_ACHIEVEMENT_TARGET_YOURSELF_ID";
	public const string achievement_a_month_of_adventure = "YOUR_ACHIEVEMENT_A_MONTH_OF_ADVENTURE_ID";
	public const string achievement_the_leader_of_the_pack = "YOUR_ACHIEVEMENT_THE_LEADER_OF_THE_PACK_ID";
	public const string achievement_the_treasure_hunter = "YOUR_ACHIEVEMENT_THE_TREASURE_HUNTER_ID";
	public const string achievement_source_expert = "YOUR_ACHIEVEMENT_SOURCE_EXPERT_ID";
	public const string achievement_lover_to_eat = "YOUR_ACHIEVEMENT_LOVER_TO_EAT_ID";
	public const string achievement_city_legend = "YOUR_ACHIEVEMENT_CITY_LEGEND_ID";
	public const string achievement_hunter_for_fowl = "YOUR_ACHIEVEMENT_HUNTER_FOR_FOWL_ID";
	public const string achievement_digger = "YOUR_ACHIEVEMENT_DIGGER_ID";
	public const string achievement_clear_sky = "YOUR_ACHIEVEMENT_CLEAR_SKY_ID";
	public const string achievement_seeker_of_adventures = "YOUR_ACHIEVEMENT_SEEKER_OF_ADVENTURES_ID";
	public const string achievement_first_salary = "YOUR_ACHIEVEMENT_FIRST_SALARY_ID";
	public const string achievement_shooter = "YOUR_ACHIEVEMENT_SHOOTER_ID";
	public const string achievement_zombie_soldier = "YOUR_ACHIEVEMENT_ZOMBIE_SOLDIER_ID";
	/// <summary>
	/// A renamed or removed constant breaks every caller at compile time, while a changed value
	/// shows up only at run time, when the service receives the new id.
	/// </summary>
	public const string achievement_gangster = "YOUR_ACHIEVEMENT_GANGSTER_ID";
}
