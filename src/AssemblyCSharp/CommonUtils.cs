/*
 * Static helpers for loading remote images and formatting amounts. getCachedWWW starts one
 * request, either to a file in the temporary cache path or to the network. It hands that same WWW
 * to the doLoad coroutine, started on the given MonoBehaviour, which fills or prunes the cache
 * once the request ends. The caller gets the WWW back at once and waits on it itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;

namespace AssemblyCSharp
{
		public class CommonUtils
		{
				public CommonUtils () {}

				/// <summary>
				/// Coroutine. It does nothing for an empty URL; otherwise it waits for the download
				/// and turns the whole texture into a sprite pivoted at its bottom-left corner
				/// (0,0).
				/// </summary>
				public static IEnumerator SetImageFromURL(MonoBehaviour context, string pictureURL, Image imageView)
				{
						if (pictureURL.Length > 0) 
						{
								WWW www = new WWW (pictureURL);
								yield return www;
								Texture2D ui_texture = www.texture;
								if(ui_texture != null)
								{
									Sprite sprite = Sprite.Create (www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));	
									if(sprite != null)
								imageView.sprite = sprite; //Assigning Texture2D as Sprite of GameObject
									
								}
						}
				}

				/// <summary>
				/// The n0 format adds group separators and shows no decimal places, so 1234567
				/// becomes 1,234,567 under a comma-grouping culture. Strings and other types go
				/// through Convert.ToInt64, so a non-numeric string throws FormatException.
				/// </summary>
				public static string FormatScore(object Score)
				{
						string formattedScore = string.Empty;
				
						if (Score is int) 
						{
								formattedScore = string.Format ("{0:n0}", (int)Score);
						}
						else if (Score is string) 
						{
								formattedScore = string.Format ("{0:n0}", Convert.ToInt64 ((string)Score));
						}else
						{
							formattedScore = string.Format ("{0:n0}", Convert.ToInt64(Score));											
						}
						return formattedScore;
				}

				public static string getCoinsInWord(decimal amount){
						
						string coin = string.Empty;

						coin = amount.ToString();

						if(coin.Length > 7){

								coin = amount.ToString();

						}else if(coin.Length >= 6 && coin.Length <= 7){
								coin = amount.ToString();

						}else if(coin.Length >= 4 && coin.Length <= 5){
								coin = amount.ToString();
						}

						return coin;
				}

				/// <summary>
				/// The cache file name is the URL's last path segment, so .../avatars/p1.png maps
				/// to temporaryCachePath/p1.png, and two URLs ending in the same segment share one
				/// file.
				/// </summary>
				public static WWW getCachedWWW(MonoBehaviour context, string url){
						string path = Application.temporaryCachePath;
						string[] arr = url.Split(new [] { '/' });
						string filename = string.Format("{0:X}", url.ToString());
						if (arr.Length > 0) {
								filename = arr [arr.Length - 1];
						}
						path = path + "/" + filename;
						string filePath = path;
						bool web = false;
						WWW returnWWW;
						bool filePathExists = false;
						filePathExists = File.Exists (path);
						// A cached file older than 300 hours counts as missing and is fetched
						// again; in the editor the cache is never read.
						if (filePathExists && !Application.isEditor) {
								System.DateTime wt = File.GetLastWriteTimeUtc(path);
								System.DateTime now = System.DateTime.UtcNow ;
								double diff = now.Subtract(wt).TotalHours;
								if(diff > 300){
									filePathExists = false;
								}

						}
						if (filePathExists && !Application.isEditor) {
								string url2 = "file://" + filePath;
								returnWWW = new WWW (url2);
						} else {
								web = true;
								returnWWW = new WWW (url);
						}

						// doLoad waits on the same WWW the caller receives, and this method
						// returns before the request finishes.
						context.StartCoroutine(doLoad (returnWWW, path, web));
						return returnWWW;
				}
				
				private static IEnumerator doLoad(WWW www, string filePath, bool web){
						yield return www;
						// Only web downloads made outside the editor are written to the cache. A
						// failed read of a cached file deletes it, so the next call goes to the
						// network.
						if (www.error == null) {
								if (web) {
										if (!Application.isEditor) {
												File.WriteAllBytes (filePath, www.bytes);
										}
								}
						} else {
								if(!web){
									File.Delete (filePath);
								}
						
						}
				}
				
				
				
		}

}
