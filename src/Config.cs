/*
 * Holds the game's tuning values and screen-layout metrics as static fields. Fields with
 * initialisers are set when the type loads, and the static constructor then appends the extra
 * sayings. The layout fields without initialisers stay 0 until Setup reads the Futile screen size
 * and derives them. Setup ends by calling BusConfig.Setup.
 */
using UnityEngine;

public class Config {
	
	public static bool SHOULD_LOG_SAVE_DATA_TO_FILE = true;
	
	public static bool SHOULD_DEBUG_BLOCKING_RECTS = false;
	public static bool SHOULD_MAKE_ONLY_ONE_HABITAT = false;
	public static bool SHOULD_START_WITH_ANIMALS = false;
	public static bool SHOULD_FIRST_PEN_BE_AWAKE_SHORTER = false;
	public static bool SHOULD_LOG_ANIMAL_NAMES_TO_FILE = false;
	public static bool SHOULD_SHOW_TUTORIALS = true;
	public static bool SHOULD_SHOW_WHILE_AWAY_POPUP = true;
	
	public static double ACCOUNTANT_TIME_MULTIPLIER = 1;
	public static double DISCO_COIN_MULTIPLIER = 2;
	
	/// <summary>
	/// Seven costs that rise by one per entry.
	/// </summary>
	public static int[] MORE_ATTEMPTS_BUX_COST = new int[]{ 1, 2, 3, 4, 5, 6, 7 };
	
	public static double BUX_COST_PER_HOUR = 3;
	public static double RUSH_BUX_COST_PER_HOUR = 5;
	
	public static int FREED_ANIMALS_PER_TROPHY = 10;
	/// <summary>
	/// Computed once when the type loads, so 10 * 4 = 40. Changing FREED_ANIMALS_PER_TROPHY later
	/// does not update it.
	/// </summary>
	public static int MAX_FREED_ANIMALS = Config.FREED_ANIMALS_PER_TROPHY*4;
	public static int MAX_ANIMALS_PER_PEN = 25;
	
	public static float TIP_COIN_DURATION = 10;
	
	public static float TIME_BETWEEN_VISITOR_TIPS_MIN = 3f;
	public static float TIME_BETWEEN_VISITOR_TIPS_MAX = 7.5f;
	public static float CHANCE_OF_VISITOR_TIP = 0.55f;
	
	/// <summary>
	/// Declared long because the value is larger than int.MaxValue.
	/// </summary>
	public static long INITIAL_INCIDENT_DELAY = 18000000000;
	
	public static int CHIP_GRID_COLS = 5;
	public static int CHIP_GRID_ROWS = 5;
	/// <summary>
	/// Static initialisers run in the order they are written, so the grid sizes are already set
	/// here: 5 * 5 = 25.
	/// </summary>
	public static int SCRATCHES_MAX = Config.CHIP_GRID_COLS * Config.CHIP_GRID_ROWS;
	
	public static int SCRATCHES_NORMAL = 10;
	public static int SCRATCHES_EXTRA = 5;
	
	public static bool SHOULD_COINS_AUTO_COLLECT = true;
	public static bool SHOULD_ANIMALS_AUTO_COLLECT = true;
	public static bool CAN_MANUALLY_COLLECT_TOKENS = false;
	
	public static float PEN_MODE_TRANSITION_DURATION = 0.5f;
	
	public static float AUTO_COLLECT_DELAY = 0.7f;
	public static float ANIMAL_REVEAL_DURATION = 1.8f;
	
	/// <summary>
	/// These fields and the other layout fields without initialisers read as 0 until Setup has run.
	/// </summary>
	public static float WIDTH;
	public static float HEIGHT;
	public static float HALF_WIDTH;
	public static float HALF_HEIGHT;
	
	public static float NAVBAR_HEIGHT;
	public static float TOAST_HEIGHT;
	
	public static float PANEL_WIDTH;
	public static float PANEL_HEIGHT;
	
	public static float POPUP_WIDTH;
	public static float POPUP_HEIGHT;
	
	public static float SECTION_HEIGHT;
	public static float ZOO_HEIGHT;
	public static float FOOTER_HEIGHT;
	public static float FOOTER_Y;
	
	public const float TILE_WIDTH = 16;
	public const float TILE_HEIGHT = 12;
	/// <summary>
	/// Set in Setup to 0.75, which equals TILE_HEIGHT / TILE_WIDTH (12 / 16).
	/// </summary>
	public static float TILE_RATIO;
	
	public static int LOT_COLS;
	public static int LOT_ROWS;
	public static float LOT_WIDTH;
	public static float LOT_HEIGHT;
	public static float LOT_X;
	public static float LOT_Y;
	public static float LOT_VISIBLE_HEIGHT;
	
	public static float PEN_Y_RELATIVE_TO_FOOTER;
	public static float LOT_Y_RELATIVE_TO_FOOTER;
	
	public static float WALL_WIDTH = 8;
	
	public static int WALKWAY_ROWS;
	
	public static float CHIP_SIZE = 30;
	
	public static float SCRATCH_TOPBAR_HEIGHT = 20;
	
	public static float SCRATCH_TAB_WIDTH = 50;
	public static float SCRATCH_TAB_HEIGHT = 40;
	
	public static bool IAP_ENABLED = true;
	
	
	public static bool CHARTBOOST_ENABLED = true;
	public static int CHARTBOOST_AD_RATE = 5;
	
	public static bool VUNGLE_ENABLED = true;
	
	public static bool FLURRY_ENABLED = true;
	
	public static int GARDEN_PATH_WIDTH = 22;
	
	public static string RATE_ME_PROMPT = "Are you enjoying Disco Zoo?\nWe'd love it if you'd rate it\non Google Play!";
	public static string RATE_ME_URL = "https://play.google.com/store/apps/details?id=com.velrebex.discozoo";

	// ====================================
	// SAYINGS
	// ====================================	
	public static RXStockpile<string> SLEEPING_ANIMAL_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"ZZZ", "...", "Z..Z..Z","ZZZZZZ","ZZZZ","ZZZZ","Z..Z..", "Z..","..Z..","ZZ..ZZ","ZZZ...","ZZZ","ZZZ..ZZ"});
	
	public static RXStockpile<string> CONSTRUCTION_WORKER_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"THIS IS HARD!", "PASS ME THE NAILS", "GIMME THAT DRILL", "GRUNT", "GROAN", "UMPH", "LET'S WORK!", "WORK HARD!", "GOOD WORK!", "KEEP IT UP!", "HEAVE HO!", "WHAT ARE WE BUILDING?", "WATCH OUT!", "WHO'S IN CHARGE?", "ARE WE BUILDING A TOWER?", "I'M HOT!", "WHEN IS LUNCH?", "HEAVE HO!", "HAMMER TIME!", "STOP"});

	public static RXStockpile<string> CONSTRUCTION_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"OOH", "WHAT IS IT?", "WORKERS!", "LOOK, WORKERS!", "WHAT IS THAT?", "NEW ANIMALS SOON?", "LOOKS LIKE HARD WORK!", "CONSTRUCTION!", "WHAT WILL IT BE?", "WHAT ARE THEY MAKING?", "ARE THEY BUILDING A TOWER?", "CONES!", "SHOVELS!", "SO DIRTY!", "BACKHOE?", "NICE HARDHATS!"});
	
	public static RXStockpile<string> HELIPAD_WORKER_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"KEEP LOADING", "REFUEL IT!", "CHECK THE IGNITION", "CHECK THE FUEL", "READY THE HELIPAD!", "CHECK THE OIL", "WATCH OUT!", "LOAD IT UP", "IT'S HOT OUT HERE!", "BE CAREFUL!", "DANGEROUS CARGO!", "EASY DOES IT", "TAKE YOUR TIME", "WHERE TO?", "GET TO THE CHOPPA!"});
	public static RXStockpile<string> HELIPAD_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"OOH!", "WHERE ARE THEY GOING?", "WHAT IS THAT?", "ANY ANIMALS HERE?", "OH COOL!", "BEHIND THE SCENES!"});
	
	public static RXStockpile<string> ADMIN_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"OH THE OFFICE?", "THE ZOO OFFICE?", "THE ZOO OFFICE!", "FANCY BUILDING!", "NICE OFFICE!", "WHERE DID I PARK?", "HMM.."});
	public static RXStockpile<string> ENTRANCE_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"WHERE?", "WHAT TIME IS IT?", "OOH!", "AH!", "WOW!", "ARCHWAY!", "RAINBOW!", "FOUNTAIN!", "NICE FOUNTAIN!"});

	public static RXStockpile<string> SLEEPING_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"HUH?", "ARE THEY ASLEEP!", "WEIRD?", "THEY'RE ALL ASLEEP!", "THEY'RE SLEEPING", "STRANGE", "SLEEPING?!?", "WAKE UP!", "HEY WAKE UP!", "YAWN", "YAWN.."});
	public static RXStockpile<string> PEN_COMMON_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"OOH!", "AH!", "AWW", "WOW!", "LOOK!", "CUTE!", "SO CUTE!"});
	public static RXStockpile<string> PEN_COMMON_VISITOR_DISCO_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"DANCE!", "GO GO!", "WHEEHOO", "YEAH", "DANCE ANIMALS!", "BOOGIE!", "NICE LIGHTS!", "DISCOOO"});
	public static RXStockpile<string> GARDEN_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"TROPHIES?", "A GARDEN!", "BEAUTIFUL", "SO REWARDING!", "SHINY!", "ELEGANT", "MARVELLOUS", "CONGRATULATIONS!", "CONGRATS!", "WELL DONE!"});
	public static RXStockpile<string> TIP_VISITOR_SAYINGS = RXStockpile<string>.CreateEqual(new string[]{"WHAT A ZOO!", "SO HAPPY!", "GREAT ZOO!", "AWESOME ZOO!", "HERE'S A TIP!", "WONDERFUL ZOO!", "AMAZING ZOO!", "MMMM!", "SO MUCH FUN!", "NICE ZOO!", "LOVELY ZOO!", "MY FAVOURITE ZOO!", "BEST ZOO EVER", "THIS ZOO ROCKS!", "INCREDIBLE ZOO", "SO MANY ANIMALS!", "GORGEOUS ZOO!"});

	// ====================================
	// IMPLEMENTATIONS
	// ====================================
	static Config() {
		// A static constructor body runs after every static field initialiser, so the saying
		// stockpiles already exist when entries are added to them.
		AddSillySayings();
	}
		
	// ===========================================
	// DELTAS
	// ===========================================
	public static void Setup() {
		// Futile.screen must already exist, so Setup can only run after Futile has been set up.
		WIDTH = Futile.screen.width;
		HEIGHT = Futile.screen.height;
		
		HALF_WIDTH = WIDTH / 2;
		HALF_HEIGHT = HEIGHT / 2;
		
		NAVBAR_HEIGHT = 22;
		TOAST_HEIGHT = 20;
		
		float panelPadding = 10;
		// Width loses padding on both sides, but height loses it only once, below the navbar. On a
		// 320x480 screen this gives 300 by 448.
		PANEL_WIDTH = WIDTH - panelPadding * 2;
		PANEL_HEIGHT = HEIGHT - NAVBAR_HEIGHT - panelPadding;
		
		float popupPadding = 10;
		// The popup is capped at 150 wide and gets narrower only on screens under 170 wide.
		POPUP_WIDTH = Mathf.Min(150, WIDTH - popupPadding * 2);
		POPUP_HEIGHT = HEIGHT - popupPadding * 2;
		
		SECTION_HEIGHT = HEIGHT - NAVBAR_HEIGHT;
		FOOTER_HEIGHT = 54;
		// -HALF_HEIGHT is the bottom edge, so this is the footer's centre shifted up by the navbar
		// and down by 4. At height 480 it is -240 + 27 - 4 + 22 = -195.
		FOOTER_Y = -HALF_HEIGHT + FOOTER_HEIGHT/2 - 4 + NAVBAR_HEIGHT;
		
		ZOO_HEIGHT = SECTION_HEIGHT - FOOTER_HEIGHT;
		
		TILE_RATIO = 0.75f;
		// Fits two fewer tiles than the screen width holds. At width 320 this is floor(20 - 2) =
		// 18 columns, so 288 wide and LOT_X = -144.
		LOT_COLS = Mathf.FloorToInt(WIDTH / TILE_WIDTH - 2);
		LOT_WIDTH = LOT_COLS * TILE_WIDTH;
		
		// Rounds up after adding 5, so the lot is at least as tall as the zoo area. At height 480
		// the zoo is 404 high, ceil(409 / 12) = 35 rows, so the lot is 420 high.
		LOT_ROWS = Mathf.CeilToInt((ZOO_HEIGHT + 5) / TILE_HEIGHT);
		LOT_HEIGHT = LOT_ROWS * TILE_HEIGHT;
		LOT_X = -LOT_WIDTH / 2;
		// At height 480 this gives -240 + 54 - 8 + 22 = -172.
		LOT_Y = -HALF_HEIGHT + FOOTER_HEIGHT - 8 + NAVBAR_HEIGHT;
		
		LOT_VISIBLE_HEIGHT = HEIGHT - FOOTER_HEIGHT - NAVBAR_HEIGHT + 10;
		
		WALKWAY_ROWS = 2;
		// Half the walkway's height is added on top of the lot offset below. At height 480 this is
		// 27 + 202 + 12 = 241, and LOT_Y_RELATIVE_TO_FOOTER is 229.
		PEN_Y_RELATIVE_TO_FOOTER = FOOTER_HEIGHT/2 + ZOO_HEIGHT/2 + WALKWAY_ROWS * TILE_HEIGHT / 2;
		
		LOT_Y_RELATIVE_TO_FOOTER = FOOTER_HEIGHT/2 + ZOO_HEIGHT/2;
		
		// Runs last, after every layout value above has been set.
		BusConfig.Setup();
	}

	/// <summary>
	/// Each extra saying gets weight 0.1. Add returns the stockpile, which lets the calls be
	/// chained.
	/// </summary>
	public static void AddSillySayings() {
		HELIPAD_WORKER_SAYINGS.Add("I'M AN EGGPLANT", 0.1f);
		
		TIP_VISITOR_SAYINGS
			.Add("ZOOTACULAR!", 0.1f)
			.Add("ZOORIFFIC!", 0.1f);
	}
}
