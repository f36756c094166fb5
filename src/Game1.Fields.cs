/*
 * Declares the shared static state of the Game1 partial class as public and private static fields:
 * settings and flags, layout sizes, colours, scoring and grade constants, and the arrays and lists
 * that hold players, sparks and actors. All of it is static, so one copy exists per process. The
 * initializers in this file run in declaration order. Several values are computed from fields
 * declared earlier, such as the camera centre, spacers, viewports and array lengths. Those are
 * fixed when the type initializes and do not follow later changes to their sources.
 */
using System;
using System.Collections.Generic;
using System.Runtime;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Aces_Wild_Proto {
	/// <summary>
	/// This is the main type for your game.
	/// </summary>
	public partial class Game1 : Microsoft.Xna.Framework.Game {
		#region Megadrives are a bitch
		//Diagnostics
			public static bool drawHitboxes = false;
		
		public static int hitpauseStyle = 0;
		public static bool splitRecover = true;
		public static string debugStage = "";
		public static bool debugControls = false;

		//Rewrite Order
			public static string stageWriter = "";
			public static int gameMode = 0;

		//Main
			public static byte currentMusic = 0;
			public static bool newMenu = true;
		
			public static Vector2 previewStart = new Vector2();
			public static Vector2 previewEnd = new Vector2();
			public static Vector2 previewScroll = new Vector2();
			public static bool scrollStart = false;

		#region Characters Size
		//Collections
			public static int characterSelectSize = 3;
			public static int paletteSize = 11;
		#endregion

		#region Memory

		public static Rectangle cameraWindow = new Rectangle(0, 0, 1066, 666);

		public static bool takeScreenShot = false;
		public static bool usingExit = false;
		
		public static bool leftArrow = true;
		public static bool newLife = false;
		public static int makePinata = -1;

		public static int worldType = 0;
		static int zoneIndex = 0;
		public static int currentZone = 0;
		public static int stageMax = 4;

		public static bool keepTime = false;
		public static bool displayScore = false;
		
		public static int gameType = 0;
		public static bool controlsDisplay = false;
		public static bool frameAdvance = false;
		public static int damageDisplay = 1;
		public static int bonusDisplay = 0;
		
		/// <summary>
		/// Entries alternate between a role heading and a name, giving two heading and name pairs.
		/// </summary>
		public static string[] titleCreditsText = new string[]
		{
			"Game and Art", "Alex Author",
			"Music", "Sam Composer"
		};
		/// <summary>
		/// One role heading comes first, followed by nine names.
		/// </summary>
		public static string[] voiceCreditsText = new string[]
		{
			"Voice", "Casey Fictional", "Robin Madeup", "Drew Invented", "Jamie Notreal", "Morgan Sample", "Taylor Example", "Riley Standin", "Quinn Dummy", "Avery Mock"
		};

		public static string version = "v1.0.3";
		public static int palSwitcher = 0;
		
		/// <summary>
		/// hueBlitz starts as two zeros; each of the three arrays after it also has two elements,
		/// with both entries set to the same starting value.
		/// </summary>
		public static float[] hueBlitz = new float[2];
		public static float[] luminaire = {1f, 1f};
		public static float[] ranger = {.1f, .1f};
		public static float[] sachmo = {1f, 1f};

		public static string NetworkMessage = ":: Idle ::";
		public static string joinMessage = "<Left/Right: Select Character> <Up/Down: Select Color> <Button: Join>";
		public static bool AppActive = false;

		public static int preventInput = 0;
		
		public static int stage = 0;
		static int loadStep = 0;

		public static bool drawDamageTable = false;
		public static bool drawActors = true;
		
		public static bool quitScreen = false;
		public static bool quitSwitch = false;
		public static bool resetSwitch = false;
		
		public static int tutorial = 0;

		public static byte pauseCursor = 0;

		public static int defaultDifficulty = 1;
		/// <summary>
		/// difficulty starts equal to defaultDifficulty, both 1, and difficultyMax is set to 4.
		/// </summary>
		public static int difficulty = 1;
		public static int difficultyMax = 4;

		public static bool rapidBounce = true;

		public static float titleFader = 1f;

		public static string startingMap = "";

		public static float BonusDecay = 0.025f;
		public static float BonusPenalty = 1.1f;
		public static float DriveBonusPenalty = 0.2f;
		public static float BonusMax = 20f;

		static string loadingMessage = "Loading...";
		
		public static bool blockTriggers = false;
		public static bool exitsBlocked = false;
		public static int mapFlash = 0;

		public static bool specialKO = false;

		public static int charaCount = 0;
		public static int sparkCount = 0;
		public static int mapFlameAniStep = 0;

		//funtimes
			public static bool ignoreInput = false;
			public static bool ignoreScoring = false;
			public static bool attackLeft = false;

			/// <summary>
			/// Thirty-two integers, all 0 when the array is created.
			/// </summary>
			public static int[] eventMothers = new int[32];
		#endregion

		#endregion

		#region Resolution Design
		/// <summary>
		/// Starts empty; none of these initializers adds to it.
		/// </summary>
		public static List<DisplayMode> DisplayModes = new List<DisplayMode>();

		static TimeKeeper timeKeeper = new TimeKeeper();

		static TextBox textBox = new TextBox();
		
		public static Vector2 windowSize = new Vector2(1, 1);

		public static int statusWidth = 376;
		public static int gameWidth = 1280;
		public static int gameHeight = 720;
		public static float windowRatio = gameWidth / gameHeight;

		/// <summary>
		/// Built once during static initialization, while windowSize is still (1, 1), so the
		/// viewport is (0, 77, 586, 280); later changes to windowSize do not resize it.
		/// </summary>
		static Viewport previewWindow = new Viewport(new Rectangle(0, (int)(windowSize.Y * 77), (int)(windowSize.X * 586), (int)(windowSize.Y * 280)));

		static Viewport defaultViewport = new Viewport(0, 0, gameWidth, gameHeight);
		
		/// <summary>
		/// Centre of the game area, (640, 360) for the 1280 by 720 size; it is computed once and
		/// does not follow later changes to gameWidth or gameHeight.
		/// </summary>
		public static Vector2 cameraHalf = new Vector2((float)gameWidth * .5f, (float)gameHeight * .5f);
		
		/// <summary>
		/// Offsets the logo up and to the left of the centre: 1280 / 2 - 100 = 540 and 720 / 2 - 65
		/// = 295, using integer division before conversion to float.
		/// </summary>
		public static Vector2 titleLogoPos = new Vector2(gameWidth / 2 - 100, gameHeight / 2 - 65);
		#endregion

		#region Screens Preserved
		//Screens

			public static int playerSpacerX = gameWidth - statusWidth;
			/// <summary>
			/// playerSpacerX above is gameWidth minus statusWidth, 1280 - 376 = 904, and this
			/// vertical counterpart starts at 0.
			/// </summary>
			public static int playerSpacerY = 0;
		#endregion

		#region Transitions
		//Transitions
			static int transLength = 66;
			static int transWidth = 45;
			static int transHeight = 30;
			static int transSize = 90;
			static float transRatio = .4f;
			/// <summary>
			/// Derived from transSize and transRatio just above: (int)(90 * 0.4) = 36, truncated
			/// toward zero. It needs both of those fields to be initialized first.
			/// </summary>
			static int transFract = (int)((float)transSize * transRatio);
			
			public static float marqueeScale = .8f;
			public static Vector2 marqueeSize = new Vector2();
			public static string marquee = "";
			public static float marqueeScroll = -1000f;
			public static float marqueeSpeed = 2f;
			
			/// <summary>
			/// Both colours start as fully transparent black, since every channel, including alpha,
			/// is 0.
			/// </summary>
			public static Color flashColor = new Color(0, 0, 0, 0);
			public static Color flashTarget = new Color(0, 0, 0, 0);
		#endregion

		#region Title
		//Title
			public static Color defaultOrange = new Color(255, 55, 0, 255);
			/// <summary>
			/// Starts with the same opaque colour as defaultOrange; Color is a struct, so changing
			/// titleColor leaves defaultOrange unchanged.
			/// </summary>
			public static Color titleColor = new Color(255, 55, 0, 255);
			public static int titleIndex = 0;
			
			public static int titleOptionsPosX = 573;
			public static int titleOptionsPosY = 422;

			public static int folderSpacerX = -35;
			public static int folderSpacerY = 45;
			
			public static int stageSelPosX = 680;
			public static int stageSelPosY = 240;

			public static bool paused = false;
			public static int mappingIndex = -1;
			public static bool mapButtons = false;
			public static int mapStep = 1;
			public static bool playerSelect = true;

			public static string startPhrase = "< Press Anything! >";
		#endregion

		#region Cameras
		//Camera Variables
			public static bool drawExits = false;
			public static int cameraType = 0;
			/// <summary>
			/// Starts as a very large rectangle at (-30000, -30000) with width and height 1000000,
			/// so its right and bottom edges reach 970000.
			/// </summary>
			public static Rectangle currentBounds = new Rectangle(-30000, -30000, 1000000, 1000000);
			/// <summary>
			/// Takes a copy of currentBounds, because Rectangle is a struct; the two start equal
			/// but change independently afterwards.
			/// </summary>
			public static Rectangle prevBounds = currentBounds;
			public static bool hardBounds = false;
		#endregion

		#region Editor (SOS)
		//Editor Stuff
			public static string animationPath = "animationData";
			
			public static bool hitBoxesOn = true;

			public static int drawTool = 0;

			public static int animationIndex = 0;
			public static int frameIndex = 0;
			public static int aniFrameIndex = 0;
			public static int aniFrameRate = 0;

			public static int groundLine = 330;
			public static Vector2 keyPosition = new Vector2(448f, 308f);
			public static int aniZoom = 2;
			public static bool mirrorAni = false;
			public static bool onionSkin = false;

			public static bool arena = false;
			public static bool hardcore = false;
			public static int timeAttack = -1;
			public static int finishMode = 0;
			public static int arenaRounds = 0;

			public static int charaIndex = 1;
			public static int paletteIndex = 0;
			public static int spriteIndex = 0;
			
			public static int dragPart = -1;

			public static float targetZoom = 0.9f;

			/// <summary>
			/// Starts at the same point as keyPosition, and hitBoxTool below begins as a 1 by 1
			/// rectangle at that same point.
			/// </summary>
			public static Vector2 hitBoxAnchor = new Vector2(448f, 308f);
			public static Rectangle hitBoxTool = new Rectangle(448, 308, 1, 1);

			/// <summary>
			/// At its initial size it spans x from 213 to 683 and y from 73 to 543.
			/// </summary>
			public static Rectangle aniWindow = new Rectangle(213, 73, 470, 470);
			public static bool playAnimation = false;

			/// <summary>
			/// Holds the mouse state read during static initialization and reflects that moment
			/// until it is reassigned.
			/// </summary>
			public static MouseState prevMouse = Mouse.GetState();
		#endregion

		#region Transition
		//Transition
			public static string targetMap = startingMap;
			public static int targetArea = -1;
			public static bool Transition = false;
		#endregion

		//Players
			public static int playerNumber = 0;
			/// <summary>
			/// Two slots. The array is created here but its elements are not, so each entry keeps
			/// its default value until assigned.
			/// </summary>
			static Player[] Players = new Player[2];

		#region Assault Variables
		//Assault Variables
			public static float assaultBase = 290f;
			public static float assaultInfluence = 16f;

			public static float WildAssaultInfluence = 1f;
			public static float BonusAssaultInfluence = 1f;
			public static int KOAssaultInfluence = 170;

			public static float WildChargeInfluence = 2f;
			public static float BonusChargeInfluence = 1.5f;
			public static float KOChargeInfluence = 200f;

			public static int influenceCharge = 0;
		#endregion

		//Actors
			static Title titleScreen = new Title();

			public static Vector2 exitTarget = new Vector2(400f, 0f);

			/// <summary>
			/// The length comes from characterSelectSize, which is 3 when the statics initialize;
			/// later changes to characterSelectSize do not resize this array.
			/// </summary>
			static Texture2D[] charaArt = new Texture2D[characterSelectSize];

			public static bool heatChain = false;
			public static int statusX = -45;
			public static int statusY = -59;

			static HitSparks[] screenEffects = new HitSparks[64];
			static HitSparks[] hitSparks = new HitSparks[512];
			static HitSparks[] bonusSparkles = new HitSparks[32];

			public static int screenType = 0;
			public static Vector2 scroll = new Vector2();
			public static Vector2 scrollOffset = new Vector2();
			public static float zoom = 1.0f;

			static List<GameObject> actors = new List<GameObject>(capacity: 256);
			/// <summary>
			/// The capacity is read from actors, so actors must be declared and initialized first.
			/// If the order were swapped, actors would still be null here and type initialization
			/// would throw.
			/// </summary>
			static List<DrawKeeper> drawOrder = new List<DrawKeeper>(capacity: actors.Capacity);

		#region Scoring and BP
		//Ace Bonus Points
			public static float offsetSpeed = 5f;
			public static float camSpeed = 7f;

			public static float ScoreBase = 0;
			/// <summary>
			/// Copies the starting value of ScoreBase, which is 0; as a float it does not track
			/// later changes to ScoreBase.
			/// </summary>
			public static float prevScoreBase = ScoreBase;
			public static int scoreSpacer = 40;
			public static int screenOptionsSize = 3;

			/// <summary>
			/// Evaluates to 0.065; writing 65f / 1000f keeps the division in floating point instead
			/// of integer division, which would give 0.
			/// </summary>
			public static float BonusBuild = 65f / 1000f;
			public static float RapidBonusBuild = 1.065f;
			public static float CrashBonusBuild = 1.325f;
			public static float DifficultyBonusPenalty = 0.2f;

			/// <summary>
			/// Evaluates to 900000, which is 45 steps of timeBonusStep (900000 / 20000).
			/// </summary>
			public static int timeBonusLimit = 15 * 60 * 1000;
			public static int timeBonusStep = 20000;
			public static int timeBonusBase = 0;
		
		//Aces Bonus Points
			public static int GradeBase = 0;
			public static int GradeStep = 0;
			public static int GradeBaseBase = 1200;
			public static int GradeStepBase = 120;
			public static int GradeBasePower = 150;
			public static int GradeStepPower = 200;
			public static int GradeBaseDefault = 30000;
			public static int GradeStepDefault = 5000;
			public static float GradeCoefficient = 3f;
		#endregion

		/// <summary>
		/// Groups a reference colour with a range and separate hue, saturation and luminance
		/// values. The constructor copies its five arguments into these fields in that order.
		/// </summary>
		private struct HSLStruct
		{
			public Color reference;
			public float range;
			public float hue, sat, lum;

			public HSLStruct(Color refer, float r, float h, float s, float l)
			{
				reference = refer;
				range = r;
				hue = h;
				sat = s;
				lum = l;
			}
		}
	}
}
