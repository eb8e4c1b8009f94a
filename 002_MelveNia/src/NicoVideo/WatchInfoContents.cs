/*
 * Holds the values scraped from a video watch page and fills them by parsing the page HTML.
 * SetWatchPage runs three passes in a fixed order. GetJsonParam reads an object assigned to "var
 * Video = ", GetScriptParam reads so.addVariable(name, value) calls, and GetFormParam reads a form
 * named mylist_form. Where passes share a field, such as the thread ID, thumbnail, monetized flag,
 * community and channel IDs or CSRF token, the later pass overwrites the earlier value. Each pass
 * returns quietly when its markers are missing, leaving the defaults. A malformed value inside a
 * block that was found can still throw from a cast or a parse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;
using MelveNia.Text;
using MelveNia.Html;

namespace MelveNia.NicoVideo
{
    /// <summary>
    /// 動画情報ページのパラメータを表現するクラスです。
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(IWatchInfoContents))]
    [DebuggerDisplay("VideoId = {VideoId}, Deleted = {Deleted}")]
    public class WatchInfoContents : IWatchInfoContents
    {
        #region Method

        /// <summary>
        /// Starts every string as empty and creates empty tag and mylist collections, so the
        /// getters do not return null before parsing. IsMessenger and IsRelatedVideo start true and
        /// stay true unless the script block supplies a flag other than "0".
        /// </summary>
        public WatchInfoContents()
        {
            this._videoId = "";
            this._threadId = "";
            this._nicowariId = "";
            this._communityId = "";
            this._mainCommunityId = "";
            this._communityGlobalId = "";
            this._channelId = "";
            this._channelName = "";
            this._channelTopURL = "";
            this._channelVideoURL = "";
            this._dicArticleURL = "";
            this._title = "";
            this._description = "";
            this._type = "";
            this._category = "";
            this._hoihoiTitle = "";
            this._hoihoiButton = "";
            this._hoihoiURL = "";
            this._thumbnailUrl = "";
            this._isMessenger = true;
            this._isRelatedVideo = true;
            this._tags = new NicoTags();
            this._csrfToken = "";
            this._mylists = new NicoMylists();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so the defaults are in place before
        /// SetWatchPage overwrites whatever the page supplies.
        /// </summary>
        public WatchInfoContents(string html, LocaleCode localeCode)
            : this()
        {
            this.SetWatchPage(html, localeCode);
        }
        #endregion

        /// <summary>
        /// The fields are protected so that the nested contents class in WatchInfoRequest can set
        /// the video ID directly.
        /// </summary>
        protected DateTime _accessTime;
        protected NicoDeletedStatus _deleted;
        protected LocaleCode _localeCode;
        protected string _videoId;
        protected string _threadId;
        protected string _nicowariId;
        protected string _communityId;
        protected string _mainCommunityId;
        protected string _communityGlobalId;
        protected string _channelId;
        protected string _channelName;
        protected string _channelTopURL;
        protected string _channelVideoURL;
        protected string _dicArticleURL;
        protected string _title;
        protected string _description;
        protected string _type;
        protected TimeSpan _length;
        protected DateTime _firstRetrieve;
        protected string _category;
        protected string _hoihoiTitle;
        protected string _hoihoiButton;
        protected string _hoihoiURL;
        protected bool _isOwnerThread;
        protected bool _isMymemory;
        protected bool _isMonetized;
        protected bool _isMessenger;
        protected bool _isR18;
        protected bool _isCommunityVideo;
        protected bool _isCommunityThread;
        protected bool _isCommunityMember;
        protected bool _threadPublic;
        protected bool _isChannel;
        protected bool _isNicowari;
        protected bool _isRelatedVideo;
        protected string _thumbnailUrl;
        protected int _viewCount;
        protected int _mylistCount;
        protected NicoTags _tags;
        protected string _csrfToken;
        protected NicoMylists _mylists;

        #region IWatchInfoContents Members

        /// <summary>
        /// 動画情報ページにアクセスした時刻を取得します。
        /// </summary>
        public DateTime AccessTime
        {
            get { return _accessTime; }
        }
        /// <summary>
        /// 動画の削除状態を表す NicoVideo.NicoDeletedStatus 値を取得します。
        /// </summary>
        public NicoDeletedStatus Deleted
        {
            get { return _deleted; }
        }
        /// <summary>
        /// この動画情報ページの地域コードを表す NicoVideo.LocaleCode 値を取得します。
        /// </summary>
        public LocaleCode LocaleCode
        {
            get { return _localeCode; }
        }
        /// <summary>
        /// 動画IDを取得します。
        /// </summary>
        public string VideoId
        {
            get { return _videoId; }
        }
        /// <summary>
        /// スレッドIDを取得します。
        /// </summary>
        public string ThreadId
        {
            get { return _threadId; }
        }
        /// <summary>
        /// この動画がニコ割のコンポーネントなら、ニコ割IDを取得します。
        /// </summary>
        public string NicowariId
        {
            get { return _nicowariId; }
        }
        public string CommunityId
        {
            get { return _communityId; }
        }
        public string CommunityGlobalId
        {
            get { return _communityGlobalId; }
        }
        public string ChannelId
        {
            get { return _channelId; }
        }
        public string ChannelName
        {
            get { return _channelName; }
        }
        public string ChannelTopURL
        {
            get { return _channelTopURL; }
        }
        public string ChannelVideoURL
        {
            get { return _channelVideoURL; }
        }
        public string DicArticleURL
        {
            get { return _dicArticleURL; }
        }
        /// <summary>
        /// 動画のタイトルを取得します。
        /// </summary>
        public string Title
        {
            get { return _title; }
        }
        /// <summary>
        /// 動画の説明を取得します。
        /// </summary>
        public string Description
        {
            get { return _description; }
        }
        public string Type
        {
            get { return _type; }
        }
        /// <summary>
        /// 動画の再生時間を取得します。
        /// </summary>
        public TimeSpan Length
        {
            get { return _length; }
        }
        /// <summary>
        /// COM view of Length in whole seconds; the cast truncates, so 125.9 seconds reads as 125.
        /// </summary>
        int IWatchInfoContents.Length
        {
            get { return (int)_length.TotalSeconds; }
        }
        /// <summary>
        /// 動画の投稿日を取得します。
        /// </summary>
        public DateTime FirstRetrieve
        {
            get { return _firstRetrieve; }
        }
        public string Category
        {
            get { return _category; }
        }
        public string HoihoiTitle
        {
            get { return _hoihoiTitle; }
        }
        public string HoihoiButton
        {
            get { return _hoihoiButton; }
        }
        public string HoihoiUrl
        {
            get { return _hoihoiURL; }
        }
        public bool IsOwnerThread
        {
            get { return _isOwnerThread; }
        }
        public bool IsMymemory
        {
            get { return _isMymemory; }
        }
        public bool IsMonetized
        {
            get { return _isMonetized; }
        }
        public bool IsMessenger
        {
            get { return _isMessenger; }
        }
        public bool IsR18
        {
            get { return _isR18; }
        }
        public bool IsCommunityVideo
        {
            get { return _isCommunityVideo; }
        }
        public bool IsCommunityThread
        {
            get { return _isCommunityThread; }
        }
        public bool IsCommunityMember
        {
            get { return _isCommunityMember; }
        }
        public bool ThreadPublic
        {
            get { return _threadPublic; }
        }
        public bool IsChannel
        {
            get { return _isChannel; }
        }
        public bool IsNicowari
        {
            get { return _isNicowari; }
        }
        public bool IsRelatedVideo
        {
            get { return _isRelatedVideo; }
        }
        /// <summary>
        /// サムネイル画像のURLを取得します。
        /// </summary>
        public string ThumbnailUrl
        {
            get { return _thumbnailUrl; }
        }
        public int ViewCount
        {
            get { return _viewCount; }
        }
        public int MylistCount
        {
            get { return _mylistCount; }
        }
        public NicoTags Tags
        {
            get { return _tags; }
        }
        public string CsrfToken
        {
            get { return _csrfToken; }
        }
        public NicoMylists Mylists
        {
            get { return _mylists; }
        }

        #endregion

        #region protected method

        /// <summary>
        /// Order matters: the script pass runs after the JSON pass and the form pass runs last, so
        /// for any shared key the later source wins.
        /// </summary>
        protected void SetWatchPage(string html, LocaleCode localeCode)
        {
            this.GetJsonParam(html, localeCode);
            this.GetScriptParam(html);
            this.GetFormParam(html);
        }
        protected void GetJsonParam(string html, LocaleCode localeCode)
        {
            int index = html.IndexOf("var Video = ");
            // Length of the "var Video = " marker; the search for "};" begins past the marker.
            const int skip = 12;

            if (index < 0)
                return;
            // The extracted text runs from the start of the marker to the "}" of the first "};"
            // after it, with the marker included and the semicolon left out. For index 100 and
            // lastIndex 150 it is the 51 characters at positions 100 to 150.
            int lastIndex = html.IndexOf("};", index + skip);
            if (lastIndex < 0)
                return;

            // json
            string json = html.Substring(index, lastIndex - index + 1);
            // If the parse result is not a dictionary, for example a list or null, the JSON pass
            // ends with no fields set.
            var obj = JsonString.Parse(json) as Dictionary<string, object>;
            if (obj == null)
                return;
            
            // Keys not listed below are ignored. The casts expect the parser to produce string,
            // List<object>, int and bool values, and a value of another type makes the cast throw
            // out of SetWatchPage.
            foreach (var keyValue in obj)
            {
                switch (keyValue.Key)
                {
                    case "v":
                        _threadId = (string)keyValue.Value;
                        break;

                    case "id":
                        _videoId = (string)keyValue.Value;
                        break;

                    case "tags":
                        // Each entry of "tags" is added as unlocked and each entry of "lockedTags"
                        // as locked, both under the page's locale code.
                        foreach (string s in keyValue.Value as List<object>)
                        {
                            _tags.Add(localeCode, s, false);
                        }
                        break;
                    
                    case "lockedTags":
                        foreach (string s in keyValue.Value as List<object>)
                        {
                            _tags.Add(localeCode, s, true);
                        }
                        break;

                    case "title":
                        _title = keyValue.Value as string;
                        break;
                    
                    case "description":
                        _description = keyValue.Value as string;
                        break;
                    
                    case "thumbnail":
                        // Removes every backslash from the URL, turning an escaped "\/" into "/".
                        _thumbnailUrl = (keyValue.Value as string).Replace("\\", "");
                        break;
                    
                    case "postedAt":
                        // The postedAt text goes through DateTimeHelper.TryParse, and its result
                        // is stored as the first-retrieve date.
                        _firstRetrieve = DateTimeHelper.TryParse(keyValue.Value as string);
                        break;
                    
                    case "length":
                        // Length arrives as whole seconds, so 90 becomes a TimeSpan of 1 minute 30
                        // seconds.
                        _length = TimeSpan.FromSeconds((int)keyValue.Value);
                        break;
                    
                    case "viewCount":
                        _viewCount = (int)keyValue.Value;
                        break;
                    
                    case "mylistCount":
                        _mylistCount = (int)keyValue.Value;
                        break;
                    
                    case "isDeleted":
                        // True stores the NicoDeletedStatus value 7 and false stores 0; the script
                        // pass may later replace this from its "deleted" variable.
                        _deleted = (NicoDeletedStatus)((bool)keyValue.Value ? 7 : 0);
                        break;
                    
                    case "isMymemory":
                        _isMymemory = (bool)keyValue.Value;
                        break;
                    
                    case "isMonetized":
                        _isMonetized = (bool)keyValue.Value;
                        break;

                    case "isR18":
                        _isR18 = (bool)keyValue.Value;
                        break;

                    case "mainCommunityId":
                        // A JSON null becomes "" through ??, while a non-string value becomes null
                        // through as.
                        _mainCommunityId = (keyValue.Value ?? "") as string;
                        break;

                    case "communityId":
                        _communityId = (keyValue.Value ?? "") as string;
                        break;

                    case "channelId":
                        _channelId = (keyValue.Value ?? "") as string;
                        break;
                }
            }
        }
        protected void GetScriptParam(string html)
        {
            int index = html.IndexOf("so.addVariable(");
            const int skip = 15;    // "so.addVariable(".Length

            if (index < 0)
                return;
            // The script block spans from the first "so.addVariable(" to the first "so.addParam"
            // after it, the latter excluded; if either marker is missing this pass sets nothing.
            int lastIndex = html.IndexOf("so.addParam", index);
            if (lastIndex < 0)
                return;

            string script = html.Substring(index, lastIndex - index);
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // Matches a call written at a line start, such as f("abc") or f('abc'), and captures
            // the text between the matching quotes; it is used below on values written in that
            // form.
            Regex r = new Regex(@"^\w+\((?<q1>(""|'))(?<value>.*)\k<q1>\)", RegexOptions.Multiline);

            index = 0;
            // Walks the calls in turn. After each "so.addVariable(" it takes the text up to the
            // next ");" and splits it on commas. Only exact name,value pairs are kept, so a value
            // that contains a comma is dropped.
            while (index < script.Length)
            {
                index = script.IndexOf("so.addVariable(", index);
                if (index < 0)
                    break;

                index += skip;
                lastIndex = script.IndexOf(");", index);
                if (lastIndex < 0)
                    break;
                string[] param = script.Substring(index, lastIndex - index).Split(',');
                if (param.Length == 2)
                {
                    // Example: ("v", "abc") splits into "v" and "abc" with their quotes and
                    // spaces, which trim to v and abc. The value is then URL-decoded, so a%20b
                    // becomes "a b".
                    param[0] = param[0].Trim(' ', '\t', '"', '\'');
                    param[1] = param[1].Trim(' ', '\t', '"', '\'');
                    // Dictionary.Add throws ArgumentException when a name appears twice, which
                    // aborts the whole parse.
                    parameters.Add(param[0], HttpUtility.UrlDecode(param[1]));
                }
                // Resumes the search at the ");" just found, so the next call is located after it.
                index = lastIndex;
            }

            // Keys not listed are ignored; the int and long parses below throw FormatException on
            // non-numeric text.
            foreach (KeyValuePair<string, string> pair in parameters)
            {
                switch (pair.Key)
                {
                    case "v":
                        // Overwrites any thread ID set by the JSON pass.
                        _threadId = pair.Value;
                        break;

                    case "deleted":
                        // Casts the numeric text directly to NicoDeletedStatus, replacing the 7 or
                        // 0 set by the JSON pass.
                        _deleted = (NicoDeletedStatus)int.Parse(pair.Value);
                        break;

                    case "mylist_counter":
                        _mylistCount = int.Parse(pair.Value);
                        break;

                    case "movie_type":
                        _type = pair.Value;
                        break;

                    case "country_code":
                        // NicoUrl.GetLocaleCode converts the country-code text into the LocaleCode
                        // stored for the page.
                        _localeCode = NicoUrl.GetLocaleCode(pair.Value);
                        break;

                    case "thumbImage":
                        _thumbnailUrl = pair.Value;
                        break;

                    case "has_owner_thread":
                        // Flags in this pass are true only for the exact text "1"; any other
                        // value, including "true", gives false.
                        _isOwnerThread = pair.Value == "1";
                        break;

                    case "noNicomesse":
                        // Inverted flag: IsMessenger is true only when noNicomesse is "0", and any
                        // other value clears it.
                        _isMessenger = pair.Value == "0";
                        break;

                    case "community_id":
                        _communityId = pair.Value;
                        break;

                    case "community_global_id":
                        _communityGlobalId = pair.Value;
                        break;

                    case "channelId":
                        _channelId = pair.Value;
                        break;

                    case "channelTopURL":
                        // The group value is "" when the regex does not match, so a value not
                        // written as a quoted call is stored as an empty string.
                        _channelTopURL = r.Match(pair.Value).Groups["value"].Value ?? "";
                        break;

                    case "channelVideoURL":
                        _channelVideoURL = r.Match(pair.Value).Groups["value"].Value ?? "";
                        break;

                    case "channelName":
                        _channelName = r.Match(pair.Value).Groups["value"].Value ?? "";
                        break;

                    case "dicArticleURL":
                        _dicArticleURL = r.Match(pair.Value).Groups["value"].Value ?? "";
                        break;

                    case "is_monetized":
                        _isMonetized = pair.Value == "1";
                        break;

                    case "is_community_video":
                        _isCommunityVideo = pair.Value == "1";
                        break;

                    case "is_community_thread":
                        _isCommunityThread = pair.Value == "1";
                        break;

                    case "is_community_member":
                        _isCommunityMember = pair.Value == "1";
                        break;

                    case "is_channel":
                        _isChannel = pair.Value == "1";
                        break;

                    case "category":
                        _category = pair.Value;
                        break;

                    case "wv_time":
                        // wv_time holds Unix seconds, and DateTimeHelper.UnixtimeToLocaltime turns
                        // them into the local access time.
                        _accessTime = DateTimeHelper.UnixtimeToLocaltime(long.Parse(pair.Value));
                        break;

                    case "bgms":
                        // Keeps the text before the first comma as the ID.
                        _nicowariId = pair.Value.Split(',')[0];
                        break;

                    case "threadPublic":
                        _threadPublic = pair.Value == "1";
                        break;

                    case "no_related_video":
                        // Inverted like noNicomesse: related videos count as enabled only when
                        // no_related_video is "0".
                        _isRelatedVideo = pair.Value == "0";
                        break;

                    case "is_nicowari":
                        _isNicowari = (pair.Value == "1");
                        break;

                    case "csrfToken":
                        // The form pass runs later and replaces this token when the form holds a
                        // csrf_token input.
                        _csrfToken = pair.Value;
                        break;

                    case "hoihoiTitle":
                        _hoihoiTitle = pair.Value;
                        break;

                    case "hoihoiButton":
                        _hoihoiButton = pair.Value;
                        break;

                    case "hoihoiURL":
                        _hoihoiURL = pair.Value;
                        break;
                }
            } // foreach() { }
        }
        /// <summary>
        /// Parses the HTML into a document and takes the first element named mylist_form. From it,
        /// it reads the csrf_token input and adds one mylist for each option of the group_id
        /// element.
        /// </summary>
        protected void GetFormParam(string html)
        {
            HtmlDocument document = HtmlDocument.Create(html);
            HtmlNodeCollection nodes = document.Nodes.FindByAttributeNameValue("name", "mylist_form", true);
            // A page without the form keeps the token from the script pass and leaves the mylist
            // collection empty.
            if (nodes.Count == 0)
                return;

            HtmlElement form = nodes[0] as HtmlElement;
            // Stops at the first input named csrf_token; if there is none, the earlier token
            // stays.
            foreach (HtmlElement el in form.Nodes.FindByName("input", true))
            {
                if (el.Attributes["name"] == "csrf_token")
                {
                    _csrfToken = el.Attributes["value"];
                    break;
                }
            }

            // The group_id search runs on the collection of matched forms, not only on the single
            // form taken above.
            nodes = nodes.FindByAttributeNameValue("name", "group_id", true);
            if (nodes.Count > 0)
            {
                foreach (HtmlElement el in (nodes[0] as HtmlElement).Nodes.FindByName("option", false))
                {
                    // Each option adds a NicoMylist built from its display text and its value
                    // attribute.
                    _mylists.Add(new NicoMylist(el.Text, el.Attributes["value"]));
                }
            }
        }

        #endregion
    }
}
