/*
 * Wraps the GameAnalytics SDK in static calls. Design events carry colon-joined strings. Level
 * start, completion and failure are sent as progression events under "GamePlay"/"Level", with the
 * level number attached.
 */
using UnityEngine;

public static class Analytics
{
    public static void init()
    {
        GameAnalyticsSDK.GameAnalytics.Initialize();   
    }

    public static void LogScreen(string screenName)
    {
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("screenName:"+screenName);
    }

    public static void LogEvent(string eventCategory,string eventName, float value)
    {
        // The value becomes part of the event id text. For example, ("GamePlay",
        // "MinutesPlayed:GreaterThanTwo", 2.5f) yields
        // "GamePlay:MinutesPlayed:GreaterThanTwo:2.5".
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent(eventCategory + ":" + eventName+":"+value);

    }

    public static void LogLevelStart(int levelNo)
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent( GameAnalyticsSDK.GAProgressionStatus.Start, "GamePlay", "Level", levelNo);
       
    }

    public static void LogLevelComplete(int levelNo)
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent( GameAnalyticsSDK.GAProgressionStatus.Complete, "GamePlay", "Level", levelNo);
        
    }

    public static void LogLevelFail(int levelNo)
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent( GameAnalyticsSDK.GAProgressionStatus.Fail, "GamePlay", "Level",levelNo);
       
    }


}
