// Stand-in for the Adivery ads SDK (AdiveryUnity): a prepared rewarded placement is loaded at once and a shown ad is watched to the end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AdiveryUnity
{
    public class AdiveryReward
    {
        internal AdiveryReward(string placementId, bool isRewarded)
        {
            PlacementId = placementId;
            IsRewarded = isRewarded;
        }

        public string PlacementId { get; }

        public bool IsRewarded { get; }
    }

    public class AdiveryError
    {
        internal AdiveryError(string placementId, string reason)
        {
            PlacementId = placementId;
            Reason = reason;
        }

        public string PlacementId { get; }

        public string Reason { get; }
    }

    /// <summary>Ad events of the SDK; the caller passed is the listener.</summary>
    public class AdiveryListener
    {
        public event EventHandler<string> OnRewardedAdLoaded;

        public event EventHandler<AdiveryReward> OnRewardedAdClosed;

        public event EventHandler<AdiveryError> OnError;

        internal void Loaded(string placementId) => World.Guard(() => OnRewardedAdLoaded?.Invoke(this, placementId));

        internal void Closed(AdiveryReward reward) => World.Guard(() => OnRewardedAdClosed?.Invoke(this, reward));

        internal void Failed(AdiveryError error) => World.Guard(() => OnError?.Invoke(this, error));
    }

    public static class Adivery
    {
        static string appId;
        static readonly HashSet<string> loaded = new HashSet<string>();
        static readonly List<AdiveryListener> listeners = new List<AdiveryListener>();

        static Adivery()
        {
            World.ResetDone += () =>
            {
                appId = null;
                loaded.Clear();
                listeners.Clear();
            };
        }

        public static void Configure(string appId)
        {
            Adivery.appId = appId;
        }

        public static void PrepareRewardedAd(string placementId)
        {
            if (appId == null)
            {
                Fail(placementId, "Adivery is not configured");
                return;
            }
            // The placement is marked loaded and OnRewardedAdLoaded fires during this call, unlike
            // the real SDK, which fetches the ad over the network and reports the load later.
            loaded.Add(placementId);
            foreach (var listener in listeners.ToArray()) listener.Loaded(placementId);
        }

        /// <summary>A new listener hears OnRewardedAdLoaded for the placements already loaded.</summary>
        public static void AddListener(AdiveryListener listener)
        {
            listeners.Add(listener);
            foreach (var placementId in new List<string>(loaded)) listener.Loaded(placementId);
        }

        public static bool IsLoaded(string placementId)
        {
            if (loaded.Contains(placementId)) return true;
            Fail(placementId, "Placement not prepared");
            return false;
        }

        /// <summary>Shows the ad, watched to the end; the placement stays loaded for the next show.</summary>
        public static void Show(string placementId)
        {
            if (!IsLoaded(placementId)) return;
            var reward = new AdiveryReward(placementId, true);
            foreach (var listener in listeners.ToArray()) listener.Closed(reward);
        }

        static void Fail(string placementId, string reason)
        {
            var error = new AdiveryError(placementId, reason);
            foreach (var listener in listeners.ToArray()) listener.Failed(error);
        }
    }
}
