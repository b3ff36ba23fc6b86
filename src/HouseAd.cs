using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.IO;
using System.Text;

public sealed class HouseAd : MonoBehaviour
{
	#region CONSTS
	//int Array Keys
	private const int SUCCESS = 0;
	private const int GAMES = 1;
	//'Game' Keys
	private const int BUILD_ID = 0;
	private const int IOS_URL = 1;
	private const int ANDROID_URL = 2;
	private const int IMAGE_URL = 3;
	private const int FEATURED_IMAGE_URL = 4;
	private const int FEATURED = 5;
	private const int UPDATED = 6;
	//Directories
	private const string HOUSE_AD_DIRECTORY = "HouseAd/DownloadedImages/";
	//Debugs
	private const string HOUSE_AD_SAYS = "HOUSE AD SAYS : ";
	//JSON URLS
	private const string JSON_REQUEST_URL = "http://mygames.studio.example/api?buildId=";
	private const string LAST_SHOWED_FEATURED_AD_STRING = "last_showed_ad_index";
	private const string FEATURED_STRING = "_featured";
	private const string HOUSE_AD_LOADED_COUNTER = "house_ad_loaded_counter";
	#endregion
	#region PRELOADED
	private const string PRE_LOADED_JSON_FILE_PATH = "HouseAd/PreloadedJson/housead";
	private const string PRE_LOADED_HOUSE_AD_DIRECTORY = "HouseAd/PreloadedHouseAd/";
	private const string PRE_LOADED_FEATURED_AD_DIRECTORY = "HouseAd/PreloadedFeaturedAd/";
	#endregion

	#region FIELDS
	[SerializeField]
	private string buildId;
	[SerializeField]
	private bool debug;

	private HouseAdInfo[] allHouseAdInfo;
	private HouseAdInfo[] allPerfectHouseAdInfo;
	private HouseAdInfo[] allPerfectFeaturedAdInfo;
	private string persistentPath;
	private bool isReadyHouseAd; 
	private int totalHouseAdInfo;
	private int totalPerfectHouseAdInfo;
	private int totalPerfectFeaturedAdInfo;
	private int _houseAdLoadedCounter;
	private bool _isJsonLoaded;
	#endregion


	#region PROPERTIES
	public static event System.Action<bool,string> OnJsonRequestComplete;
	public static event System.Action OnHouseAdLoadComplete;
	public static event System.Action<string> OnDownloadingAd;
	public static string BuildId {
		get { return self.buildId; }
	}
	public static int totalHouseAd {
		get { return self.totalHouseAdInfo; }
	}
	public static int totalPerfectHouseAd {
		get { return self.totalPerfectHouseAdInfo; }
	}
	public static int totalPerfectFeaturedAd {
		get { return self.totalPerfectFeaturedAdInfo; }
	}
	public static HouseAdInfo[] allHouseAd {
		get { return self.allHouseAdInfo; }
	}
	public static HouseAdInfo[] allPerfectHouseAd {
		get { return self.allPerfectHouseAdInfo; }
	}
	public static HouseAdInfo[] allPerfectFeaturedAd {
		get { return self.allPerfectFeaturedAdInfo; }
	}
	public static HouseAdInfo[] allPerfectPreloadedHouseaAd{ 
		get { 
			self.LoadPreloadedHouseAd();
			return self.allPerfectPreloadedHouseAdInfo; 
		} 
	}
	public static HouseAdInfo[] allPerfectPreloadedFeaturedAd{ 
		get {
			self.LoadPreloadedHouseAd();
			return self.allPerfectPreloadedFeaturedAdInfo; 
		} 
	}
	public static int totalPerfectPreloadedFeaturedAd{
		get { 
			self.LoadPreloadedHouseAd();
			return self.totalPerfectPreloadedFeaturedAdInfo; 
		} 
	}
	public static int totalPerfectPreloadedHouseAd {
		get {
			self.LoadPreloadedHouseAd();
			return self.totalPerfectPreloadedHouseAdInfo; 
		} 
	}
	public static bool isReady {
		get { return self.isReadyHouseAd; }
	}
	public static bool isJsonLoaded{
		get { return self._isJsonLoaded; }
	}
	public static string JsonString{
		get { return self.jsonString; }
	}
	public static int houseAdLoadedCounter{
		get { return self._houseAdLoadedCounter; }
	}
	#endregion

	#region INITIALIZING
	private static HouseAd _self;
	private string jsonString;
	private string preloadedJson;
	private HouseAdInfo[] allPreloadedHouseAdInfo;
	private HouseAdInfo[] allPerfectPreloadedHouseAdInfo;
	private HouseAdInfo[] allPerfectPreloadedFeaturedAdInfo;
	private int totalPerfectPreloadedHouseAdInfo;
	private int totalPerfectPreloadedFeaturedAdInfo;
	private StringBuilder tempPath = new StringBuilder();
	private static HouseAd self{ get{
			if(_self == null) {
				_self = FindObjectOfType<HouseAd>();
			}
			return _self;
		}}
	#endregion

	#region UNITY METHODS
	private void Start () {
		OnJsonRequestComplete += OnRequestComplete;
		if(!string.IsNullOrEmpty(buildId)) {
			persistentPath = GetOrCreateImageDirectory();
			StartCoroutine(JSONRequest(JSON_REQUEST_URL + buildId));
		} else {
			if(debug) Debug.Log("House Ad : buildId can not be empty.");
		}
	}
	private IEnumerator JSONRequest(string url) {
		WWW www = new WWW(url);
		yield return www;
		if(string.IsNullOrEmpty(www.error)) {
			jsonString = www.text;
			_isJsonLoaded = true;
			if(OnJsonRequestComplete != null) OnJsonRequestComplete(true,www.text);
		} else {
			jsonString = null;
			_isJsonLoaded = false;
			if(OnJsonRequestComplete != null) OnJsonRequestComplete(false, null);
		}
	}
	
	private void OnRequestComplete(bool success, string json) {
		if(success) {
			StartCoroutine(LoadHouseAdInfo(json));
		}
		if(debug) Debug.Log("HOUSE AD : JSON LOAD COMPLETE. SUCCESS " +success);
	}
	#endregion
	
	#region METHODS
	private IEnumerator LoadHouseAdInfo(string json) {
		JSONNode node = JSON.Parse(json);
		totalHouseAdInfo = node[GAMES].Count;
		allHouseAdInfo = new HouseAdInfo[totalHouseAdInfo];
		for(int i = 0;i < totalHouseAdInfo; i++) {
			allHouseAdInfo[i] = new HouseAdInfo();
			string adBuildId = node[GAMES][i][BUILD_ID];
			//Load from remote when content has been updated.
			if(IsAdInfoUpdated(PlayerPrefs.GetInt(adBuildId),node[GAMES][i][UPDATED].AsInt)) {
				//LOAD HOUSE AD IMAGE
				if(debug) Debug.Log("HOUSE AD : DOWNLOADING HOUSE AD.. " +adBuildId);
				tempPath.Length = 0;
				tempPath.Append(node[GAMES][i][IMAGE_URL].Value);
				WWW www = new WWW(tempPath.ToString());
				if(OnDownloadingAd != null) OnDownloadingAd(adBuildId);
				yield return www;
				if(!string.IsNullOrEmpty(www.error)) {
					allHouseAdInfo[i].texture = null;
					allHouseAdInfo[i].isBroken = true;
					if(debug) Debug.Log("HOUSE AD : ERROR WHEN DOWNLOADING HOUSE AD.. " +adBuildId);
					if(debug) Debug.Log("HOUSE AD : ERROR "+ www.error);
				} else {
					//Save To Disc
					PlayerPrefs.SetInt(adBuildId, node[GAMES][i][UPDATED].AsInt);
					tempPath.Length = 0;
					tempPath.Append(persistentPath).Append(adBuildId).Append(".png");
					DeleteFromDisc(tempPath.ToString());
					allHouseAdInfo[i].texture = www.texture;
					allHouseAdInfo[i].isBroken = false;
					totalPerfectHouseAdInfo ++;
					if(debug) Debug.Log("HOUSE AD : DOWNLOADING COMPLETE HOUSE AD "+adBuildId);
					SaveToDisc(tempPath.ToString(), www.texture);
				}
				if(node[GAMES][i][FEATURED].AsBool) {
					//LOAD FEATURED AD IMAGE
					if(debug) Debug.Log("HOUSE AD : DOWNLOADING FEATURED AD.. " +adBuildId);
					tempPath.Length = 0;
					tempPath.Append(node[GAMES][i][FEATURED_IMAGE_URL].Value);
					WWW featuredWww = new WWW(tempPath.ToString());
					if(OnDownloadingAd != null) OnDownloadingAd(adBuildId);
					yield return featuredWww;
	
					if(!string.IsNullOrEmpty(featuredWww.error)) {
						allHouseAdInfo[i].featuredAdInfo.texture = null;
						allHouseAdInfo[i].featuredAdInfo.isBroken = true;
						// Forgets the stored update time, so the next launch downloads this ad again.
						PlayerPrefs.DeleteKey(adBuildId);
						if(debug) Debug.Log("HOUSE AD : ERROR WHEN DOWNLOADING FEATURED AD.. " +adBuildId);
						if(debug) Debug.Log("HOUSE AD : ERROR "+ featuredWww.error);
					} else {
						tempPath.Length = 0;
						tempPath.Append(persistentPath).Append(adBuildId).Append(FEATURED_STRING).Append(".png");
						DeleteFromDisc(tempPath.ToString());
						allHouseAdInfo[i].featuredAdInfo.texture = featuredWww.texture;
						allHouseAdInfo[i].featuredAdInfo.isBroken = false;
						if(!allHouseAdInfo[i].isBroken) totalPerfectFeaturedAdInfo ++;
						if(debug) Debug.Log("HOUSE AD : DOWNLOADING COMPLETE FEATURED AD "+adBuildId);
						SaveToDisc(tempPath.ToString(), featuredWww.texture);
					}
				}
				allHouseAdInfo[i].loadedFromRemote = true;
				allHouseAdInfo[i].loadedFromDisc = false;
			} else {
				tempPath.Length = 0;
				tempPath.Append(persistentPath).Append(adBuildId).Append(".png");
				Texture2D texture = null;
				if(IsInImageDirectory(tempPath.ToString()) && File.Exists(tempPath.ToString())) {
					byte[] _bytes = File.ReadAllBytes(tempPath.ToString());
					texture = new Texture2D(1,1);
					texture.LoadImage(_bytes);
				}
				if(texture == null) {
					allHouseAdInfo[i].isBroken = true;
				} else {
					allHouseAdInfo[i].isBroken = false;
					totalPerfectHouseAdInfo ++;
				}
				allHouseAdInfo[i].texture = texture;
				allHouseAdInfo[i].loadedFromRemote = false;
				allHouseAdInfo[i].loadedFromDisc = true;
				if(node[GAMES][i][FEATURED].AsBool) {
					tempPath.Length = 0;
					tempPath.Append(persistentPath).Append(adBuildId).Append(FEATURED_STRING).Append(".png");
					if(IsInImageDirectory(tempPath.ToString()) && File.Exists(tempPath.ToString())) {
						byte[] bytes = File.ReadAllBytes(tempPath.ToString());
						Texture2D featuredTexture = new Texture2D(1,1);
						featuredTexture.LoadImage(bytes);
						if(texture != null) {
							totalPerfectFeaturedAdInfo++;
							allHouseAdInfo[i].featuredAdInfo.texture = featuredTexture;
							allHouseAdInfo[i].featuredAdInfo.isBroken = false;
						} else {
							allHouseAdInfo[i].featuredAdInfo.texture = null;
							allHouseAdInfo[i].featuredAdInfo.isBroken = true;
						}
					} else {
						allHouseAdInfo[i].featuredAdInfo.texture = null;
						allHouseAdInfo[i].featuredAdInfo.isBroken = true;
					}
				}
			}
			allHouseAdInfo[i].featured = node[GAMES][i][FEATURED].AsBool;
			allHouseAdInfo[i].url.android = node[GAMES][i][ANDROID_URL];
			allHouseAdInfo[i].url.ios = node[GAMES][i][IOS_URL];
			allHouseAdInfo[i].updated = node[GAMES][i][UPDATED].AsInt;
			if(i == totalHouseAdInfo - 1) break;
		}
		isReadyHouseAd = true;
		//for statistics :
		_houseAdLoadedCounter = PlayerPrefs.GetInt(HOUSE_AD_LOADED_COUNTER);
		_houseAdLoadedCounter++;
		PlayerPrefs.SetInt(HOUSE_AD_LOADED_COUNTER, _houseAdLoadedCounter);
		allPerfectHouseAdInfo = new HouseAdInfo[totalPerfectHouseAdInfo];
		allPerfectFeaturedAdInfo = new HouseAdInfo[totalPerfectFeaturedAdInfo];
		int perfectHouseAdCount = 0;
		int perfectFeaturedAdCount = 0;
		for(int i = 0;i < totalHouseAdInfo; i++) {
			if(!allHouseAdInfo[i].isBroken) {
				allPerfectHouseAdInfo[perfectHouseAdCount] = allHouseAdInfo[i];
				perfectHouseAdCount++;
			}
			if(!allHouseAdInfo[i].isBroken && allHouseAdInfo[i].featured && !allHouseAdInfo[i].featuredAdInfo.isBroken) {
				allPerfectFeaturedAdInfo[perfectFeaturedAdCount] = allHouseAdInfo[i];
				perfectFeaturedAdCount++;
			}
		}
		if(OnHouseAdLoadComplete != null) OnHouseAdLoadComplete();
		if(debug) Debug.Log("HOUSE AD : HOUSE AD LOAD COMPLETE");
	}

	public static bool GetRandomFeaturedAd(out HouseAdInfo featuredAdInfo, bool getLastOne = false) {
		featuredAdInfo = new HouseAdInfo();
		if(getLastOne == true && totalPerfectFeaturedAd > 0) {
			featuredAdInfo = GetRandomFeaturedAd(allPerfectFeaturedAd);
			return true;
		}
		if(totalPerfectFeaturedAd > 0) {
			if(PlayerPrefs.HasKey(LAST_SHOWED_FEATURED_AD_STRING) && getLastOne == false) {
				if(totalPerfectFeaturedAd == 1) {
					featuredAdInfo = allPerfectFeaturedAd[0];
					return true;
				}
				int lastShowedAdUpdateTime = PlayerPrefs.GetInt(LAST_SHOWED_FEATURED_AD_STRING);
				HouseAdInfo[] featuredAdsExceptLastShown = new HouseAdInfo[totalPerfectFeaturedAd-1];
				int j = 0;
				for(int i = 0;i <totalPerfectFeaturedAd; i++) {
					if(allPerfectFeaturedAd[i].updated != lastShowedAdUpdateTime && j < featuredAdsExceptLastShown.Length) {
						featuredAdsExceptLastShown[j] = allPerfectFeaturedAd[i];
						j++;
					}
				}
				featuredAdInfo = GetRandomFeaturedAd(featuredAdsExceptLastShown);
			} else {
				featuredAdInfo = GetRandomFeaturedAd(allPerfectFeaturedAd);
			}
			return true;
		}
		return false;
	}

	private string LoadPreloadedJson() {
		TextAsset textAsset = (TextAsset) Resources.Load(PRE_LOADED_JSON_FILE_PATH);
		return textAsset.text;
	}

	private void LoadPreloadedHouseAd() {
		#pragma warning disable
		if(allPreloadedHouseAdInfo != null) return;
		#pragma warning restore 
		//read json
		string json = LoadPreloadedJson();
		JSONNode node = JSON.Parse(json);
		int total = node[GAMES].Count;
		if(total > 0) {
			allPreloadedHouseAdInfo = new HouseAdInfo[total];
			for(int i = 0;i < total; i++) {
				//ad resources
				Texture2D texture = (Texture2D) Resources.Load(PRE_LOADED_HOUSE_AD_DIRECTORY + node[GAMES][i][BUILD_ID].Value);
				if(texture != null) {
					totalPerfectPreloadedHouseAdInfo++;
					allPreloadedHouseAdInfo[i].isBroken = false;
				} else {
					allPreloadedHouseAdInfo[i].isBroken = true;
				}
				allPreloadedHouseAdInfo[i].loadedFromDisc = true;
				allPreloadedHouseAdInfo[i].loadedFromRemote = false;
				allPreloadedHouseAdInfo[i].texture = texture;
				allPreloadedHouseAdInfo[i].updated = node[GAMES][i][UPDATED].AsInt;
				allPreloadedHouseAdInfo[i].url.android = node[GAMES][i][ANDROID_URL];
				allPreloadedHouseAdInfo[i].url.ios = node[GAMES][i][IOS_URL];
				//featured ad resources
				if(node[GAMES][i][FEATURED].AsBool) {
					Texture2D featuredTexture = (Texture2D) Resources.Load(PRE_LOADED_FEATURED_AD_DIRECTORY + node[GAMES][i][BUILD_ID].Value);
					if(featuredTexture != null && texture != null) {
						totalPerfectPreloadedFeaturedAdInfo++;
						allPreloadedHouseAdInfo[i].featuredAdInfo.isBroken = false;
					} else {
						allPreloadedHouseAdInfo[i].featuredAdInfo.isBroken = true;
					}
					allPreloadedHouseAdInfo[i].featuredAdInfo.texture = featuredTexture;
				}
				allPreloadedHouseAdInfo[i].featured = node[GAMES][i][FEATURED].AsBool;
			}
			allPerfectPreloadedHouseAdInfo = new HouseAdInfo[self.totalPerfectPreloadedHouseAdInfo];
			allPerfectPreloadedFeaturedAdInfo = new HouseAdInfo[self.totalPerfectPreloadedFeaturedAdInfo];
			int perfectHouseAdCount = 0;
			int perfectFeaturedAdCount = 0;
			for(int i = 0;i < total; i++) {
				if(!allPreloadedHouseAdInfo[i].isBroken) {
					allPerfectPreloadedHouseAdInfo[perfectHouseAdCount] = allPreloadedHouseAdInfo[i];
					perfectHouseAdCount++;
				}
				if(!allPreloadedHouseAdInfo[i].isBroken && allPreloadedHouseAdInfo[i].featured && !allPreloadedHouseAdInfo[i].featuredAdInfo.isBroken) {
					allPerfectPreloadedFeaturedAdInfo[perfectFeaturedAdCount] = allPreloadedHouseAdInfo[i];
					perfectFeaturedAdCount++;
				}
			}
		} 
	}
	private bool IsAdInfoUpdated(int previousUpdateTime, int currentUpdateTime) {
		return currentUpdateTime > previousUpdateTime;
	}
	private static HouseAdInfo GetRandomFeaturedAd(HouseAdInfo[] houseAdInfo) {
		int index = Random.Range(0,houseAdInfo.Length);
		//Set latest updtae time so that we can prevent show the same ad twice.
		PlayerPrefs.SetInt(LAST_SHOWED_FEATURED_AD_STRING, houseAdInfo[index].updated);
		return houseAdInfo[index];
	}

	private bool IsInImageDirectory(string path) {
		string root = Path.GetFullPath(persistentPath);
		return Path.GetFullPath(path).StartsWith(root, System.StringComparison.Ordinal);
	}

	private void SaveToDisc(string path, Texture2D texture) {
		if(!IsInImageDirectory(path)) return;
		byte[] _bytes = texture.EncodeToPNG();
		File.WriteAllBytes(path,_bytes); 
	}
	
	private void DeleteFromDisc(string path) {
		if(!IsInImageDirectory(path)) return;
		if(File.Exists(path)) File.Delete(path);
	}

	private static string GetOrCreateImageDirectory() {
		self.tempPath.Length = 0;
		self.tempPath.Append(GetPersistentPath()).Append("/HouseAd/").Append(HOUSE_AD_DIRECTORY);
		if(!Directory.Exists(self.tempPath.ToString())) {
			Directory.CreateDirectory(self.tempPath.ToString());
		}
		return self.tempPath.ToString();
	}
	#endregion
	public static string GetPersistentPath () {
		return Application.persistentDataPath;
	}
	private void OnDisable() {
		OnJsonRequestComplete -= OnRequestComplete;
	}
}

#region STRUCTS
public struct HouseAdInfo {
	public Texture2D texture;
	public FeaturedAdInfo featuredAdInfo;
	public Url url;
	public bool featured;
	public bool isBroken;
	public bool loadedFromRemote;
	public bool loadedFromDisc;
	public int updated;
	public string getUrlBasedOnPlatform {
		get { 
			#if UNITY_IOS
			return url.ios;
			#else
			return url.android;
			#endif
		}
	}
}
public struct FeaturedAdInfo { public Texture2D texture; public bool isBroken; }
public struct Url { public string android, ios; }
#endregion
