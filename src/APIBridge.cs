/*
 * Holds three static, assignable URL strings: an API base, a thumbnail click endpoint and a
 * thumbnail impression endpoint.
 */
using UnityEngine;
public static class APIBridge
{
    public static string API_URL = "http://crosspromo.example/api";
    public static string THUMBNAIL_VIDEO_CLICK_URL = "http://crosspromo.example/hits/thumbclick";
    public static string THUMBNAIL_VIDEO_IMPRESSION_URL = "http://crosspromo.example/hits/thumb";
}
