/*
 * Holds the string keys that screens pass to Localization.instance.languageManager.GetTextValue to
 * fetch translated text. The lookup matches each constant's value, not its name, so a value must
 * match the key the language manager knows, while a name can be changed freely.
 */
using UnityEngine;

public class LANGUAGE_KEY : MonoBehaviour {

	/// <summary>
	/// As const strings these values are copied into every calling line at compile time, so editing
	/// a value here changes every use once the code is recompiled.
	/// </summary>
	public const string AVERAGE = "average";
	/// <summary>
	/// ScoreHandler puts this key's text in front of the saved high score on every frame.
	/// </summary>
	public const string BEST = "best";
	public const string CHECKOUT = "checkout.game";
	public const string GAME = "game";
	public const string IM_GETTING_BETTER = "im.getting.better";
	/// <summary>
	/// Several values differ from their names; for example, IT_IS_NOT_EASY maps to
	/// "it.is.not.easy.first" and TIME maps to "time.spent", so search by value when tracing where
	/// a text comes from.
	/// </summary>
	public const string IT_IS_NOT_EASY = "it.is.not.easy.first";
	public const string LANGUAGE = "language";
	public const string MY_PERSONAL_BEST = "my.personal.best";
	public const string MY_SCORE = "my.score.is";
	public const string OVER = "over";
	/// <summary>
	/// The pause screen uses this for its title text at Start.
	/// </summary>
	public const string PAUSE = "pause";
	public const string PLAYED = "played";
	public const string ROTATE_LEFT = "rotate.left";
	public const string ROTATE_RIGHT = "rotate.right";
	public const string SCORE = "score";
	public const string SELECT = "select";
	public const string STATS = "stats";
	public const string TAP_HERE = "tap.here";
	public const string TIME = "time.spent";
	public const string STAT_MESSAGE = "stat.message";

	public const string RATE = "rate";
	public const string RATE_DESCRIPTION = "rate.description";
	public const string SHARE = "share";
	public const string BACK = "back";
	public const string TOTAL_SCORE = "total.score";
	public const string YOU_HAVE = "you.have";

	public const string RUBY = "ruby";
	public const string PURCHASE = "purchase";
	public const string PLAY = "play";
	public const string PLAY_INSTRUCTION = "play.instruction";
	public const string BUY = "buy";
	public const string TAP = "tap";
	public const string LEFT_RIGHT = "left.right";
	public const string TO_ROTATE = "to.rotate";
	public const string COLLECT = "collect";
	public const string DIAMOND = "diamond";
	public const string TO_INCREASE = "to.increase.point";
	public const string SHIELD = "shield";
	public const string TO_PROTECT_FROM_SPIKE = "to.protect.from.spike";
	public const string RUBY_UP = "ruby.up";
	public const string TO_BUY_BALL = "to.buy.ball";
	public const string CHOOSE_A_BALL = "choose.a.ball";
	public const string COMPLETE_ACHIEVEMENTS = "complete.achievements";
	public const string UNLOCK_LEVEL_NOW = "unlock.level.now";

	public const string LEVELS = "levels";
	public const string CONGRATULATION = "congratulation";
	public const string SUCCESSFULLY_UNLOCKED = "successfully.unlocked";
	public const string SUCCESSFULLY_PURCHASED = "successfully.purchased";
	public const string YOU_NEED = "you.need";
	/// <summary>
	/// The value spells "rubie", as DOUBLE_YOUR_RUBIE does; lookups must use the spelling as
	/// written.
	/// </summary>
	public const string MORE_RUBIE_TO_UNLOCK = "more.rubie.to.unlock";
	public const string RUBY_COLLECTED = "ruby.collected";
	public const string TOTAL_RUBY = "total.ruby";
	public const string TO_UNLOCK = "to.unlock.this";
	public const string WOOPS = "woops";
	public const string RUBIES = "rubies";
	public const string WATCH_AD_BONUS = "watch.ad.bonus";
	public const string PLAY_BONUS_ROUND = "play.bonus.round";
	public const string YES = "yes";
	public const string NO = "no";
	public const string HOW_TO = "how.to";

	public const string COLLECT_ALL_RUBY_BONUS = "collect.all.ruby.bonus";
	/// <summary>
	/// The Debugging component writes this key's text to the log at Start, which makes it the one
	/// to check when testing a translation.
	/// </summary>
	public const string ARE_YOU_READY_BONUS_ROUND = "are.you.ready.bonus.round";
	public const string WAIT_IS_TOO_MUCH = "wait.is.too.much.for.you";
	/// <summary>
	/// The name says FOR while the value says "pre"; only the value reaches GetTextValue.
	/// </summary>
	public const string SURVIVE_FOR_BONUS = "survive.pre.bonus";

	public const string SANTA_IS_HERE = "santa.is.here";
	public const string FB_GIFT_ERROR = "fb.gift.error";
	public const string YOU_GET_100_RUBY = "you.get.100.ruby";

	public const string CANCEL_VIDEO_MSG = "cancel.video.message";
	public const string CAREFUL = "careful";
	public const string MORE_GAMES = "more.games";
	public const string DOUBLE_YOUR_RUBIE = "double.rubie";
	public const string MODE = "mode";
	public const string CLASSIC = "classic";
	public const string BLINK = "blink";
	public const string SHRINK = "shrink";
	public const string GET_IT = "get.it";
	public const string COLOUR = "colour";
	public const string MODERN = "modern";
}
