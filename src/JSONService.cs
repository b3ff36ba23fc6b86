/*
 * Refreshes the more-games list and its images into persistent storage once per session, then
 * serves them back from disk. On the first run it reads the bundled games resource and bundled
 * images; after that it fetches the list and images over the network. Each image is encoded to PNG
 * bytes in memory, and only when every entry's image has arrived are the images and games.json
 * written out. The PlayerPrefs key FirstTimeMoreGames picks the source and flips to 1 after the
 * first full bundled pass.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;

using SimpleJSON;

public class JSONService : MonoBehaviour {

	public static JSONService Instance;
	/// <summary>
	/// Static, so it survives scene reloads and keeps Start from repeating the update in the same
	/// session.
	/// </summary>
	public static bool hasUpdated;

	private int progress;
	private string json = string.Empty;
	private List<byte[]> imageByteList = new List<byte[]>();
	private List<string> imageNameList = new List<string>();

	void Awake()
	{
        if (Instance == null) {
			Instance = this;
		}
	}
	
	// Use this for initialization
	void Start () {
		if (!hasUpdated) {
			UpdateJSON (delegate(bool updated) {
				hasUpdated = true;
				for(int i=0;i<imageByteList.Count;i++) {
					Save (imageByteList [i], imageNameList [i]);
				}
				Save ("games.json", json);
			});
		}
	}
	
	private void UpdateJSON(Action<bool> onUpdated) {
		// GetInt returns 0 when the key is unset, so a fresh install takes the bundled branch.
		if (PlayerPrefs.GetInt("FirstTimeMoreGames") == 0) {
			json = Resources.Load ("_MoreGames/games").ToString();
			JSONNode jsonNode = JSON.Parse (json) ["moreGames"];
			for (int i = 0; i < jsonNode.Count; i++) {
				// Each entry is an array whose index 2 is the image name and whose index 3, read
				// by GetURL, is the link.
				string imageName = jsonNode[i][2];
				StartCoroutine (DownloadImage (imageName, delegate(bool done) {
					if (done) {
						progress++;

						// progress counts finished images; with three entries the callback fires
						// on the third. If any image never reports done, or the list is empty, it
						// never fires and nothing is saved.
						if (progress == jsonNode.Count) {
							onUpdated (true);
                            

                            PlayerPrefs.SetInt ("FirstTimeMoreGames", 1);
						}
					}
				}));
			}	
		} else {
			StartCoroutine (GetJSONFromRemote (delegate(string jsonData) {
				json = jsonData;

				if (json != string.Empty) {
					// call DownloadImage		
					JSONNode jsonNode = JSON.Parse(json) ["moreGames"];
					for (int i = 0; i < jsonNode.Count; i++) {
						string imageName =  jsonNode[i][2];

						StartCoroutine (DownloadImage (imageName, delegate(bool done) {
							if (done) {
								progress++;

								if (progress == jsonNode.Count) {
									onUpdated (true);
								}
							}
						}));
					}
				}
			}));
		}
	}

	private IEnumerator DownloadImage (string imageName, Action<bool> done) {
		if (PlayerPrefs.GetInt("FirstTimeMoreGames") == 0) {			
			// Load from local
			Texture2D texture = (Texture2D)Resources.Load ("_MoreGames/_ActiveDir/" + imageName);
			byte[] bytes = texture.EncodeToPNG ();			

			imageByteList.Add(bytes);
			imageNameList.Add (imageName);

			done (true);
			yield return null;
		} else {
            // Load from remote
            WWW www = new WWW("https://www.gamestudio.example/common/images/" + imageName + ".png");
            yield return www;

			// On a network error done is not called, so that image holds back the final save for
			// this session.
			if(www.error == null) {
				Texture2D texture = www.texture;
				byte[] bytes = texture.EncodeToPNG ();
				Destroy (texture);

				imageByteList.Add(bytes);
				imageNameList.Add (imageName);

				done (true);
			}
		}
	}
	
	public static string GetURL(JSONNode jsonNode)
	{	
		return jsonNode [3];
	}

	private void Save(byte[] bytes, string fileName) {
		if (!Directory.Exists (GetPath() + "_MoreGames/")) {			
			Directory.CreateDirectory (GetPath () + "_MoreGames");
			Directory.CreateDirectory (GetPath () + "_MoreGames/_ActiveDir");
		} else if (!Directory.Exists (GetPath() + "_MoreGames/_ActiveDir/")) {
			Directory.CreateDirectory (GetPath () + "_MoreGames/_ActiveDir");
		}
		string filePath = GetPath() + "_MoreGames/_ActiveDir/" + fileName + ".png";
		// Rejects names that resolve outside _ActiveDir, such as one starting with ../, before
		// anything is written.
		if (!IsInsideFolder (GetPath() + "_MoreGames/_ActiveDir/", filePath)) {
			return;
		}
		File.WriteAllBytes (filePath, bytes);
	}

	private static bool IsInsideFolder(string folder, string path) {
		string root = Path.GetFullPath (folder);
		// The trailing separator keeps a sibling folder like _ActiveDirX from passing the prefix
		// test.
		if (!root.EndsWith (Path.DirectorySeparatorChar.ToString ())) {
			root += Path.DirectorySeparatorChar;
		}
		return Path.GetFullPath (path).StartsWith (root, StringComparison.Ordinal);
	}

	private void Save(string fileName, string contents) {
		if (!Directory.Exists(GetPath() + "_MoreGames")) {			
			Directory.CreateDirectory (GetPath() + "_MoreGames");
		}
		File.WriteAllText (GetPath() + "_MoreGames/" + fileName, contents);
	}

	public static string GetJSONFromResources() {
        return File.ReadAllText(GetPath() + "_MoreGames/games.json");
    }

	private IEnumerator GetJSONFromRemote(Action<string> onLoaded) {
		WWW www = new WWW("https://www.gamestudio.example/common/more.php");
		yield return www;

		onLoaded (www.text);
	}
    
	public static Texture2D LoadImage (string imageName) {
		// imageName must include its extension, since Save appended .png; the 1x1 texture is
		// resized by LoadImage.
		byte[] bytes = File.ReadAllBytes(GetPath() + "_MoreGames/_ActiveDir/" + imageName);

        Texture2D tex = new Texture2D(1, 1);
		tex.LoadImage (bytes);
		return tex;
	}

    public static string GetPath() {
        return Application.persistentDataPath + "/";
    }    
}
