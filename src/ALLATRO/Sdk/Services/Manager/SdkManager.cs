using System;
using System.Collections.Generic;
using ALLATRO.Sdk.Services.Interfaces;
using ALLATRO.Sdk.Services.PlayerData;
using BestHTTP;
using UnityEngine;

namespace ALLATRO.Sdk.Services.Manager
{
    /// <summary>
    /// The SDK's service registry: the ad and more-games services register here from their Awake
    /// and the game reaches them through it. It also builds the requests to the SDK server. A plain
    /// object, created at first use, so Instance is there from the first Awake on.
    /// </summary>
    public class SdkManager
    {
        /// <summary>
        /// The SDK server's base address. sdk-server.example is a plain host name: the setting HOSTS
        /// maps it to this machine (HOSTS="sdk-server.example=127.0.0.1"), where the game's server
        /// stand-in answers; without that mapping no request leaves the machine.
        /// </summary>
        public const string DEFAULT_BASE_URL = "http://sdk-server.example:7982/";

        static SdkManager instance;

        public static SdkManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SdkManager();
                }
                return instance;
            }
        }

        private Dictionary<ServiceType, IG2Service> dictService = new Dictionary<ServiceType, IG2Service>();

        public string BaseUrl { get; set; }

        private SdkManager()
        {
            BaseUrl = DEFAULT_BASE_URL;
        }

        public IAdsManager AdsManager
        {
            get { return GetService(ServiceType.ADVERTISEMENT) as IAdsManager; }
        }

        public IMoreGamesManager MoreGamesManager
        {
            get { return GetService(ServiceType.MORE_GAME) as IMoreGamesManager; }
        }

        public PlayerDataManager PlayerDataManager
        {
            get { return PlayerDataManager.Instance; }
        }

        /// <summary>
        /// The service registered last under a type replaces the one before.
        /// </summary>
        public void RegisterService(ServiceType type, IG2Service service)
        {
            if (service == null)
            {
                return;
            }
            dictService[type] = service;
            Debug.Log("SdkManager: registered " + type);
        }

        /// <summary>
        /// Only the service that is registered is removed, so a duplicate that destroys itself
        /// does not take the live one away.
        /// </summary>
        public void UnregisterService(ServiceType type, IG2Service service)
        {
            IG2Service current;
            if (dictService.TryGetValue(type, out current) && ReferenceEquals(current, service))
            {
                dictService.Remove(type);
                Debug.Log("SdkManager: unregistered " + type);
            }
        }

        /// <summary>
        /// Builds a request for a path relative to the SDK server's base address (the path may carry
        /// a query). Returns false, with no request, when there is no valid base address or path.
        /// </summary>
        public bool PrepareRequest(string relativePath, HTTPMethods method, OnRequestFinishedDelegate callback, out HTTPRequest request)
        {
            request = null;
            if (string.IsNullOrEmpty(BaseUrl) || relativePath == null)
            {
                return false;
            }
            Uri baseUri;
            Uri uri;
            if (!Uri.TryCreate(BaseUrl, UriKind.Absolute, out baseUri) || !Uri.TryCreate(baseUri, relativePath, out uri))
            {
                return false;
            }
            request = new HTTPRequest(uri, method, callback);
            request.AddHeader("APP-ID", Application.identifier);
            return true;
        }

        private IG2Service GetService(ServiceType type)
        {
            IG2Service service;
            if (dictService.TryGetValue(type, out service))
            {
                return service;
            }
            return null;
        }
    }
}
