/*
 * String identifiers for achievements and one leaderboard, each value being the constant's name
 * upper-cased with an ID prefix; keeping them as constants lets callers share one spelling of each
 * identifier.
 */
using UnityEngine;
public static class Giant
{
    public const string achievement_50morti = "ACHIEVEMENT_ID_50MORTI";
    public const string achievement_first_level = "ACHIEVEMENT_ID_FIRST_LEVEL";
    public const string achievement_1000_defeated = "ACHIEVEMENT_ID_1000_DEFEATED";
    public const string achievement_500_defeated = "ACHIEVEMENT_ID_500_DEFEATED";
    public const string achievement_100_defeated = "ACHIEVEMENT_ID_100_DEFEATED";
    public const string achievement_level_5 = "ACHIEVEMENT_ID_LEVEL_5";
    public const string achievement_200_defeated = "ACHIEVEMENT_ID_200_DEFEATED";
    /// <summary>
    /// The only leaderboard identifier here; every other constant names an achievement.
    /// </summary>
    public const string leaderboard_classificamorti = "LEADERBOARD_ID_CLASSIFICAMORTI";
    public const string achievement_level_10 = "ACHIEVEMENT_ID_LEVEL_10";
    public const string achievement_10morti = "ACHIEVEMENT_ID_10MORTI";

}
