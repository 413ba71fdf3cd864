/*
 * Builds every tech plugin as a component on its own child object, starts the five core ones
 * unconditionally and the others only when OGKey enables them, then hooks the backdoor and
 * forwards application pause to all plugins in a fixed order. Plugins are exposed through static
 * properties, so each accessor returns a component even when its plugin was never initialised.
 * OGRoot calls Init from Awake before GameMgr.Init, and the static accessors stay null until Init
 * has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public class TechMgr : Singleton<TechMgr>
{
	public static readonly string EngineVersion = "10.4.3";
	public static readonly string EngineVersionString = "OGEngine-v" + EngineVersion;
    public static readonly string EngineTestedOnUnityVersion = "5.6.2f1";

	static OGNativeHelper _nativeHelper = null;
	static OGBackdoor _backdoor = null;
	static OGDatastore _datastore = null;
	static OGRemote _remote = null;
	static OGAd _ad = null;
	static OGStats _stats = null;
	static NOGCloudData.OGCloudData _cloudData = null;
	static OGCrossSell _crossSell = null;
	static OGFacebook _facebook = null;
	static OGFirebase _firebase = null;
	static OGGeoip _geoip = null;
	static OGGIF _GIF = null;
	static OGGoogleStorage _googleStorage = null;
	static OGBilling _billing = null;
	static OGPromotion _promotion = null;
	static OGAnalytics _analyticsServer = null;
	static OGTuner _Tuner = null;
	static OGRateUs _rateUs = null;
	static OGUpgrade _upgrade = null;


	/// <summary>
	/// Holds plugins in AddPlugin order, which is the order of core initialisation, backdoor
	/// registration and pause forwarding for plugins not handled specially.
	/// </summary>
	List<BasePlugin> Plugins;

	public static OGNativeHelper NativeHelper { get { return _nativeHelper; } }
	public static OGBackdoor Backdoor { get { return _backdoor; } }
	public static OGDatastore Datastore { get { return _datastore; } }
	public static OGRemote Remote { get { return _remote; } }
	public static OGAd Ad { get { return _ad; } }
	public static OGStats Stats { get { return _stats; } }
	public static NOGCloudData.OGCloudData CloudData { get { return _cloudData; } }
	public static OGCrossSell CrossSell { get { return _crossSell; } }
	public static OGFacebook Facebook { get { return _facebook; } }
	public static OGFirebase Firebase { get { return _firebase; } }
	public static OGGeoip Geoip { get { return _geoip; } }
	public static OGGIF GIF { get { return _GIF; } }
	public static OGGoogleStorage GoogleStorage { get { return _googleStorage; } }
	public static OGBilling Billing { get { return _billing; } }
	public static OGPromotion Promotion { get { return _promotion; } }
	public static OGAnalytics AnalyticsServer { get { return _analyticsServer; } }
	public static OGTuner Tuner { get { return _Tuner; } }
	public static OGRateUs RateUs { get { return _rateUs; } }
	public static OGUpgrade Upgrade { get { return _upgrade; } }

	TechMgr()
	{
	}

	public void Init ()
	{
		CheckUnityVersion();

		// Platform values are set before any plugin is made or reads OGKey.
		OGKey.SetPlatformValues();

		Plugins = new List<BasePlugin>();

		_Tuner = AddPlugin<OGTuner>();//default false
		// Core plugins start in this order in the loop below: Datastore, Stats, Remote, Backdoor,
		// NativeHelper; all precede every optional plugin, so OGUpgrade can read Remote.Config and
		// call NativeHelper in its Init.
		_datastore = AddPlugin<OGDatastore>(true);
		_stats = AddPlugin<OGStats>(true);
        _remote = AddPlugin<OGRemote>(true);
        _analyticsServer = AddPlugin<OGAnalytics>(); //default false
        _backdoor = AddPlugin<OGBackdoor>(true);
		_nativeHelper = AddPlugin<OGNativeHelper>(true);

		_ad = AddPlugin<OGAd>();//default false
		_cloudData = AddPlugin<NOGCloudData.OGCloudData>();//default false
		_crossSell = AddPlugin<OGCrossSell> ();//default false
		_geoip = AddPlugin<OGGeoip> ();//default false
		_GIF = AddPlugin<OGGIF> ();//default false
		_googleStorage = AddPlugin<OGGoogleStorage> ();//default false
		_billing = AddPlugin<OGBilling>();//default false
		_promotion = AddPlugin<OGPromotion>();//default false
		_rateUs = AddPlugin<OGRateUs>();//default false
		_upgrade = AddPlugin<OGUpgrade>();//default false
        _facebook = AddPlugin<OGFacebook>();//default false
        _firebase = AddPlugin<OGFirebase>();//default false

		foreach(BasePlugin plugin in Plugins)
		{
			// Log state is set for every plugin, including ones never initialised.
			plugin.LogEnabled = OGKey.EnableTechLogs;
			if(plugin.IsCorePlugin)
			{
				InitPlugin(plugin);
			}
		}

		if(OGKey.EnableAllTech)
		{
			if(OGKey.EnableOGAd)
			{
				InitPlugin(_ad);
			}
			
			if(OGKey.EnableOGCloudData)
			{
				InitPlugin(_cloudData);
			}
			
			if(OGKey.EnableOGCrossSell)
			{
				InitPlugin(_crossSell);
			}
			
			if(OGKey.EnableOGGeoip)
			{
				InitPlugin(_geoip);
			}
			
			if(OGKey.EnableOGGIF)
			{
				InitPlugin(_GIF);
			}
			
			if(OGKey.EnableOGBilling)
			{
				InitPlugin(_billing);
			}
			
			if(OGKey.EnableOGPromotion)
			{
				InitPlugin(_promotion);
			}

			// Analytics starts before the tuner, whose Init reads the set order from the analytics
			// database when that server is enabled.
			if(OGKey.EnableOGAnalyticsServer)
			{
				InitPlugin(_analyticsServer);
			}
			
			if(OGKey.EnableOGTuner)
			{
				InitPlugin(_Tuner);
			}
			
			if(OGKey.EnableOGRateUs)
			{
				InitPlugin(_rateUs);
			}
			
			if(OGKey.EnableOGUpgrade)
			{
				InitPlugin(_upgrade);
			}
			
			if(OGKey.EnableOGFacebook)
			{
				InitPlugin(_facebook);
			}

            if (OGKey.EnableOGFirebase)
            {
                InitPlugin(_firebase);
            }

			// Fabric is not a plugin; it is started here and gets no pause or backdoor handling.
			if(OGKey.EnableOGFabric)
			{
				FabricInit();
			}
		}

		_backdoor.SetKnobPosition(BackdoorKnobPosition.TopRight);
		_backdoor.SetKnobTextColor(Color.black);
		// Handlers run in subscription order, so the game's handler runs before plugin buttons are
		// registered.
		_backdoor.onBackdoorAuthorizedDelegate += GameMgr.Instance.OnBackdoorAuthorizedDelegate;
		_backdoor.onBackdoorAuthorizedDelegate += OGBackdoor_PopulateBackdoorButtons;
	}

	void FabricInit()
	{

		Fabric.Runtime.Fabric.Initialize();
		GameObject fabricObj = Instantiate(Resources.Load<GameObject>("Fabric"), gameObject.transform);
		
		fabricObj.name = "~" + fabricObj.name.Replace("(Clone)", string.Empty);
		
		// The prefab must have at least two children: the Fabric init component is ensured on
		// child 0 and the Crashlytics one on child 1.
		if (fabricObj.transform.GetChild(0).GetComponent<Fabric.Internal.FabricInit>() == null)
		{
			fabricObj.transform.GetChild(0).gameObject.AddComponent<Fabric.Internal.FabricInit>();
		}
		
		if (fabricObj.transform.GetChild(1).GetComponent<Fabric.Internal.Crashlytics.CrashlyticsInit>() == null)
		{
			fabricObj.transform.GetChild(1).gameObject.AddComponent<Fabric.Internal.Crashlytics.CrashlyticsInit>();
		}
	}

	private void CheckUnityVersion ()
	{
		
	}

	void OGBackdoor_PopulateBackdoorButtons()
	{
		// Every plugin registers, enabled or not, so a plugin's own _RegisterBackdoor must check
		// its flags, as OGUpgrade's and OGTuner's do.
		foreach(BasePlugin plugin in Plugins)
		{
			plugin._RegisterBackdoor();
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Let Core Plugins have first crack at these.
		Stats._OnApplicationPause (pauseStatus);
		
		// CloudData and AnalyticsServer get this call whether or not their Init ran.
		CloudData._OnApplicationPause (pauseStatus);
		NativeHelper._OnApplicationPause (pauseStatus);

        foreach (BasePlugin plugin in Plugins)
		{
			
			// Tech already resolved.
			if(plugin != Stats && plugin != AnalyticsServer 
				&& plugin != Datastore && plugin != CloudData && plugin != NativeHelper)
			{
				plugin._OnApplicationPause(pauseStatus);
			}
		}
		
		// Do these last
		AnalyticsServer._OnApplicationPause(pauseStatus);

		Datastore._OnApplicationPause (pauseStatus);
	}

	private void InitPlugin(BasePlugin plugin)
	{
		try
		{
			// A throwing Init is logged with the plugin's type name and does not stop the plugins
			// after it.
			plugin.Init ();
		}
		catch(Exception e)
		{
			Debug.LogErrorFormat("Exception caught({0}): {1}", plugin.GetType().Name, e.ToString());
		}
	}

	private T AddPlugin<T> (bool isCorePlugin = false) where T : BasePlugin
	{
		GameObject gameObject = new GameObject();
		// This "~TypeName" name is what OGUpgrade's backdoor buttons look up with GameObject.Find.
		gameObject.name = string.Format("~{0}", typeof(T).Name);

		gameObject.transform.SetParent(this.gameObject.transform);
		
		// load root dynamically.
		T plugin = gameObject.AddComponent (typeof(T)) as T;
		// AddComponent has already run the plugin's Awake, so IsCorePlugin is not yet set there.
		plugin.IsCorePlugin = isCorePlugin;

		Plugins.Add (plugin);
		
		return plugin;
	}
}
