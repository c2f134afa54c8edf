/*
 * Holds one constant string identifying the top cats leaderboard.
 */
using UnityEngine;


public static class GPRating
{
    public const string leaderboard_top_cats = "LEADERBOARD_ID_PLACEHOLDER";
}
