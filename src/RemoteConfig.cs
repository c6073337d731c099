/*
 * Holds a remote configuration as a tree of plain data objects: a RemoteConfig root with one field
 * per section, and each section a nested class of public fields with get/set pairs. Nothing here
 * fetches, parses or validates anything. The tree is filled either by a serializer writing the
 * public fields or by calling the setters, and it is read back through the getters or the fields
 * directly. Because the accessors only read and assign, both paths share the same state. Every
 * reference field starts as null except ChangeList.listchange, and values that look numeric are
 * kept as strings.
 */
using System.Collections.Generic;

/// <summary>
/// The constructor sets nothing, so all nine section fields stay null until they are assigned. Code
/// reading a fresh or partly deserialized instance must check each section before it dereferences
/// it.
/// </summary>
[System.Serializable]
public class RemoteConfig
{
    /// <summary>
    /// A field-based serializer reads and writes these exact lowercase field names, so renaming a
    /// field changes that name. The get/set methods are not involved in serialization.
    /// </summary>
    public Game game;
	public Store store;
    public Ad ad;
    public Setting setting;
    public ChangeList changelist;
    public LBList lblist;
    public ACList aclist;
    public GAList galist;
    public IAP iap;

    public RemoteConfig() { }

    /// <summary>
    /// Each accessor returns or assigns the reference with no copy and no check. Passing null
    /// clears a section, and a returned section is the same instance held here, so changes made to
    /// it show through the root.
    /// </summary>
    public IAP getIap() { return iap; }
    public void setIap(IAP iap) { this.iap = iap; }
    public GAList getGalist() { return galist; }
    public void setGalist(GAList galist) { this.galist = galist; }
    public Game getGame() { return game; }
    public void setGame(Game game) { this.game = game; }
    public Store getStore() { return store; }
    public void setStore(Store store) { this.store = store; }
    public Ad getAd() { return ad; }
    public void setAd(Ad ad) { this.ad = ad; }
    public Setting getSetting() { return setting; }
    public void setSetting(Setting setting) { this.setting = setting; }
    public ChangeList getChangelist() { return changelist; }
    public void setChangelist(ChangeList changelist) { this.changelist = changelist; }
    /// <summary>
    /// The accessor name uses a different casing from the field lblist, so callers must use
    /// getLBlist and setLBlist exactly as spelled.
    /// </summary>
    public LBList getLBlist() { return lblist; }
    public void setLBlist(LBList lblist) { this.lblist = lblist; }
    public ACList getAclist() { return aclist; }
    public void setAclist(ACList aclist) { this.aclist = aclist; }


	/// <summary>
	/// Identity and version of the app, kept entirely as strings. versioncode is never parsed here,
	/// so any numeric comparison must convert it first and decide how to handle null or non-numeric
	/// text.
	/// </summary>
	[System.Serializable]
	public class Game
	{
		public Game() { }
		
		public string id;
	    public string name;
	    public string type;
	    public string status;
	    public string version;
	    public string versioncode;
	    public string bundleid;
	    public string appid;
	    public string link;

		public string getId() { return id; }
		public void setId(string id) { this.id = id; }
		public string getName() { return name; }
		public void setName(string name) { this.name = name; }
		public string getType() { return type; }
		public void setType(string type) { this.type = type; }
		public string getStatus() { return status; }
		public void setStatus(string status) { this.status = status; }
		public string getVersion() { return version; }
		public void setVersion(string version) { this.version = version; }
		public string getVersioncode() { return versioncode; }
		public void setVersioncode(string versioncode) { this.versioncode = versioncode; }
		public string getBundleid() { return bundleid; }
		public void setBundleid(string bundleid) { this.bundleid = bundleid; }
		public string getAppid() { return appid; }
		public void setAppid(string appid) { this.appid = appid; }
		public string getLink() { return link; }
		public void setLink(string link) { this.link = link; }
	}

	/// <summary>
	/// Describes a store with five strings. Nothing links it to the storename values in
	/// StorePublicKey or SKU, so any matching between them happens outside this class.
	/// </summary>
	[System.Serializable]
	public class Store
	{
		public Store() { }
		public string platform;
        public string type;
        public string name;
        public string status;
        public string link;

		public string getPlatform() { return platform; }
		public void setPlatform(string platform) { this.platform = platform; }
		public string getType() { return type; }
		public void setType(string type) { this.type = type; }
		public string getName() { return name; }
		public void setName(string name) { this.name = name; }
		public string getStatus() { return status; }
		public void setStatus(string status) { this.status = status; }
		public string getLink() { return link; }
		public void setLink(string link) { this.link = link; }

    }

	/// <summary>
	/// adlist has no initializer, so it stays null until it is set or deserialized, unlike
	/// ChangeList.listchange.
	/// </summary>
	[System.Serializable]
	public class Ad
	{
        public Ad() { }
        public List<AdType> adlist;

        public List<AdType> getAdlist() { return adlist; }
        public void setAdlist(List<AdType> adlist) { this.adlist = adlist; }
        
    }

    /// <summary>
    /// cachetime and stagetoshowad are strings, so callers convert them to numbers themselves, and
    /// a missing value arrives as null, not zero.
    /// </summary>
    [System.Serializable]
    public class Setting
    {
        public Setting() { }
        public string cachetime;
        public string stagetoshowad;

        public void setCachetime(string p)
        {
            cachetime = p;
        }
        public string getCachetime()
        {
            return cachetime;
        }
        /// <summary>
        /// The accessor names use a different casing from the field stagetoshowad, so callers must
        /// use setStageToShowAd and getStageToShowAd as written.
        /// </summary>
        public void setStageToShowAd(string p)
        {
            stagetoshowad = p;
        }
        public string getStageToShowAd()
        {
            return stagetoshowad;
        }
    }

    /// <summary>
    /// One ad entry: a provider string, an ad type string and three separate platform id strings,
    /// any of which may be null when not provided. adenabled defaults to false, so an entry is off
    /// unless it is explicitly set to true.
    /// </summary>
    [System.Serializable]
    public class AdType
    {
        public AdType() { }

        public string adprovider;
        public bool adenabled;
        public string androidid;
        public string iosid;
        public string wpid;
        public string adtype;

		public string getAdprovider() { return adprovider; }
		public void setAdprovider(string adprovider) { this.adprovider = adprovider; }
		public bool isAdenabled() { return adenabled; }
		public void setAdenabled(bool adenabled) { this.adenabled = adenabled; }
		public string getAndroidid() { return androidid; }
		public void setAndroidid(string androidid) { this.androidid = androidid; }
		public string getIosid() { return iosid; }
		public void setIosid(string iosid) { this.iosid = iosid; }
		public string getAdtype() { return adtype; }
		public void setAdtype(string adtype) { this.adtype = adtype; }
		public string getWpid() { return wpid; }
		public void setWpid(string wpid) { this.wpid = wpid; }

    }

    /// <summary>
    /// This is the only list in the tree with an initializer, so a new ChangeList holds an empty
    /// list and iterating it needs no null check. setListchange(null), or a serializer writing
    /// null, can still leave it null.
    /// </summary>
    [System.Serializable]
    public class ChangeList
    {
        public ChangeList() { }

        public List<Change> listchange = new List<Change>();

        public List<Change> getListchange() { return listchange; }
        public void setListchange(List<Change> listchange) { this.listchange = listchange; }

    }

    /// <summary>
    /// One change record of four strings. Nothing here interprets scene, type, path or value;
    /// applying a change happens outside this class.
    /// </summary>
    [System.Serializable]
    public class Change
    {
        public Change() { }

        public string scene;
	    public string type;
	    public string path;
	    public string value;

	    public string getScene() { return scene; }
	    public void setScene(string scene) { this.scene = scene; }
	    public string getType() { return type; }
	    public void setType(string type) { this.type = type; }
	    public string getPath() { return path; }
	    public void setPath(string path) { this.path = path; }
	    public string getValue() { return value; }
	    public void setValue(string value) { this.value = value; }
    }
    
	/// <summary>
	/// Groups LB entries under a single serviceprovider string that applies to the whole list.
	/// listlb starts as null.
	/// </summary>
	[System.Serializable]
    public class LBList
    {
		public LBList() { }
		public List<LB> listlb;
		public string serviceprovider;

		public string getServiceprovider() { return serviceprovider; }
		public void setServiceprovider(string serviceprovider) { this.serviceprovider = serviceprovider; }
        public List<LB> getListlb() { return listlb; }
        public void setListlb(List<LB> listlb) { this.listlb = listlb; }

    }

    /// <summary>
    /// One entry with a key, a display name, an image link, a uid and three per-platform id
    /// strings. enabled defaults to false, so an entry counts as off until it is set to true.
    /// </summary>
    [System.Serializable]
    public class LB
    {
        public LB() { }

        public bool enabled;
        public string lbkey;
        public string lbname;
        public string imagelink;
        public string uid;
        public string androidid;
        public string iosid;
        public string wpid;

        public string getLbkey() { return lbkey; }
        public void setLbkey(string lbkey) { this.lbkey = lbkey; }
        public string getImagelink() { return imagelink; }
        public void setImagelink(string imagelink) { this.imagelink = imagelink; }
        public string getLbname() { return lbname; }
        public void setLbname(string lbname) { this.lbname = lbname; }
        public bool isEnabled() { return enabled; }
        public void setEnabled(bool enabled) { this.enabled = enabled; }
        public string getUid() { return uid; }
        public void setUid(string uid) { this.uid = uid; }
        public string getAndroidid() { return androidid; }
        public void setAndroidid(string androidid) { this.androidid = androidid; }
        public string getIosid() { return iosid; }
        public void setIosid(string iosid) { this.iosid = iosid; }
        public string getWpid() { return wpid; }
        public void setWpid(string wpid) { this.wpid = wpid; }
    }

    /// <summary>
    /// Same shape as LBList: a serviceprovider string shared by every AC entry in listac, and the
    /// list starts as null.
    /// </summary>
    [System.Serializable]
    public class ACList
    {
        public ACList() { }

        public List<AC> listac;
        public string serviceprovider;

        public List<AC> getListac() { return listac; }
        public void setListac(List<AC> listac) { this.listac = listac; }
        public string getServiceprovider() { return serviceprovider; }
        public void setServiceprovider(string serviceprovider) { this.serviceprovider = serviceprovider; }

    }

    /// <summary>
    /// totalsteps is a string, so a caller computing progress must parse it and decide what null or
    /// non-numeric text means. enabled defaults to false, as in LB.
    /// </summary>
    [System.Serializable]
    public class AC
    {
        public AC() { }

        public bool enabled;
        public string ackey;
        public string totalsteps;
        public string acname;
        public string imagelink;
        public string uid;
        public string androidid;
        public string iosid;
        public string wpid;

		public string getTotalsteps() { return totalsteps; }
		public void setTotalsteps(string totalsteps) { this.totalsteps = totalsteps; }
		public string getAckey() { return ackey; }
		public void setAckey(string ackey) { this.ackey = ackey; }
		public string getAcname() { return acname; }
		public void setAcname(string acname) { this.acname = acname; }
		public string getImagelink() { return imagelink; }
		public void setImagelink(string imagelink) { this.imagelink = imagelink; }
		public bool isEnabled() { return enabled; }
		public void setEnabled(bool enabled) { this.enabled = enabled; }
		public string getUid() { return uid; }
		public void setUid(string uid) { this.uid = uid; }
		public string getAndroidid() { return androidid; }
		public void setAndroidid(string androidid) { this.androidid = androidid; }
		public string getIosid() { return iosid; }
		public void setIosid(string iosid) { this.iosid = iosid; }
		public string getWpid() { return wpid; }
		public void setWpid(string wpid) { this.wpid = wpid; }
	}

    /// <summary>
    /// The only member is listga, which starts as null, so callers iterating it must check for null
    /// first.
    /// </summary>
    [System.Serializable]
    public class GAList
    {
        public GAList() { }

        public List<GA> listga;

        public List<GA> getListga() { return listga; }
        public void setListga(List<GA> listga) { this.listga = listga; }

    }

    /// <summary>
    /// runtimeplatform and trackingid are free strings, and nothing here compares runtimeplatform
    /// with any running platform. enabled defaults to false.
    /// </summary>
    [System.Serializable]
    public class GA
    {
        public GA() { }

        public bool enabled;
        public string runtimeplatform;
        public string name;
        public string trackingid;

        public bool isEnabled() { return enabled; }
        public void setEnabled(bool enabled) { this.enabled = enabled; }
        public string getRuntimeplatform() { return runtimeplatform; }
        public void setRuntimeplatform(string runtimeplatform) { this.runtimeplatform = runtimeplatform; }
        public string getName() { return name; }
        public void setName(string name) { this.name = name; }
        public string getTrackingid() { return trackingid; }
        public void setTrackingid(string trackingid) { this.trackingid = trackingid; }
    }

    /// <summary>
    /// enabled and checkinventory both default to false. verifymode is an uninterpreted string, and
    /// both lists start as null until they are set or deserialized.
    /// </summary>
    [System.Serializable]
    public class IAP
    {
        public IAP() { }

        public bool enabled;
        public bool checkinventory;
        public string verifymode;
        public List<StorePublicKey> liststorepublickey;
        public List<SKU> listsku;

        public bool isEnabled() { return enabled; }
        public void setEnabled(bool enabled) { this.enabled = enabled; }
        public bool isCheckinventory() { return checkinventory; }
        public void setCheckinventory(bool checkinventory) { this.checkinventory = checkinventory; }
        public string getVerifymode() { return verifymode; }
        public void setVerifymode(string verifymode) { this.verifymode = verifymode; }
        public List<StorePublicKey> getListstorepublickey() { return liststorepublickey; }
        public void setListstorepublickey(List<StorePublicKey> liststorepublickey) { this.liststorepublickey = liststorepublickey; }
        public List<SKU> getListsku() { return listsku; }
        public void setListsku(List<SKU> listsku) { this.listsku = listsku; }
    }

    /// <summary>
    /// Pairs a storename with a key string and stores both as given. Nothing here prevents two
    /// entries with the same storename or checks the key's format.
    /// </summary>
    [System.Serializable]
    public class StorePublicKey
	{
        public StorePublicKey() { }

        public string storename;
        public string key;

		public string getStorename() { return storename; }
		public void setStorename(string storename) { this.storename = storename; }
		public string getKey() { return key; }
		public void setKey(string key) { this.key = key; }
    }

    /// <summary>
    /// price and time are plain strings, so any number, currency or duration handling is left to
    /// callers. setSkuid and setSkuname take parameters named differently from their fields but
    /// simply assign them.
    /// </summary>
    [System.Serializable]
    public class SKU
	{
        public SKU() { }

        public string storename;
        public string skuid;
        public string type;
        public string time;
        public string skuname;
        public string price;

		public string getStorename() { return storename; }
		public void setStorename(string storename) { this.storename = storename; }
		public string getSkuid() { return skuid; }
		public void setSkuid(string sku) { skuid = sku; }
		public string getType() { return type; }
		public void setType(string type) { this.type = type; }
		public string getTime() { return time; }
		public void setTime(string time) { this.time = time; }
		public string getSkuname() { return skuname; }
		public void setSkuname(string name) { skuname = name; }
		public string getPrice() { return price; }
		public void setPrice(string price) { this.price = price; }
    }
}
