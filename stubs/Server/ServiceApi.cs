// Stands in for the service's API endpoints: accounts, profiles, points, logs, quests, coupons and purchases, kept in memory while it runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml;

namespace Server
{
	public class ServiceApi
	{
		// Result codes that the client's code tests for.
		public const string OK = "0";
		public const string FAIL = "1";
		public const string WRONG_PASSWORD = "-200010";
		public const string NO_ACCOUNT = "-200017";
		public const string NOT_LOGIN = "-200100";

		// The client decrypts these replies with the key and IV it holds (EncryptionSolveController).
		private const string Key = "REPLACE_WITH_32_BYTE_DECRYPT_KEY";
		private const string Iv = "REPLACE_16B_IV__";

		private class Account
		{
			public string id, email, password, signupPath, token, country;
			public bool seceded;
			public int point;
			public List<Profile> profiles = new List<Profile>();
			public List<Purchase> purchases = new List<Purchase>();
			public Dictionary<string, DateTime> questsDone = new Dictionary<string, DateTime>();
		}

		private class Profile
		{
			public string id, name, birthday, gender, imgUrl = string.Empty, imgThUrl = string.Empty, hidden = "N", limitTime = "0";
			public Dictionary<string, DateTime> rotationRewards = new Dictionary<string, DateTime>();
		}

		private class Purchase
		{
			public string productId, payMethod, price, receipt, title, period;
			public string[] episodes;
			public DateTime regDate, expiredDate;
		}

		private class Coupon
		{
			public string code, owner, usedBy;
			public DateTime start, end, regDate, useDate;
		}

		private class LogEntry
		{
			public string accountId, profileId, type, start, end, pTime, episodeId, chapter, country;
		}

		private class Quest
		{
			public string id, unit;
			public int point;
		}

		private readonly object gate = new object();
		private readonly List<Account> accounts = new List<Account>();
		private readonly List<Coupon> coupons = new List<Coupon>();
		private readonly List<LogEntry> logs = new List<LogEntry>();
		private readonly Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();
		private readonly XmlDocument data = new XmlDocument();
		private readonly XmlDocument products = new XmlDocument();
		private readonly List<Quest> quests = new List<Quest>();
		private readonly Dictionary<string, string> episodeCategory = new Dictionary<string, string>();
		private int nextAccount = 100001, nextProfile = 1;
		private readonly Random random = new Random();

		public ServiceApi(string dataFile, string productFile)
		{
			data.Load(dataFile);
			products.Load(productFile);
			foreach (XmlNode q in data.SelectNodes("data/quests/quest"))
				quests.Add(new Quest { id = Text(q, "quest_id"), unit = Text(q, "duplicate_unit"), point = int.Parse(Text(q, "point")) });
			foreach (XmlNode e in data.SelectNodes("data/episodes/episode"))
				episodeCategory[e.Attributes["id"].Value] = e.Attributes["category"].Value;
		}

		// A member who joined before this device, with what was bought: only a test's own call adds one.
		public void AddMember(string email, string password, string profile, params string[] bought)
		{
			lock (gate)
			{
				Account a = new Account { id = (nextAccount++).ToString(), email = email, password = password, signupPath = "slp", country = "us", point = int.Parse(Setting("start_point")) };
				a.profiles.Add(new Profile { id = (nextProfile++).ToString(), name = profile, birthday = "2015-01-01", gender = string.Empty });
				foreach (string productId in bought)
				{
					XmlNode product = Product(productId);
					List<string> episodes = new List<string>(Ids(Text(product, "episode_id")));
					foreach (string category in Ids(Text(product, "category_id")))
						episodes.AddRange(episodeCategory.Where(x => x.Value == category).Select(x => x.Key));
					a.purchases.Add(new Purchase { productId = productId, payMethod = "CASH", price = string.Empty, receipt = string.Empty, title = Text(product, "title"), period = Text(product, "period"), episodes = episodes.ToArray(), regDate = DateTime.Now, expiredDate = DateTime.Now.AddDays(int.Parse(Text(product, "period"))) });
				}
				accounts.Add(a);
			}
		}

		// Points an account earned outside this app: only a test's own call gives them.
		public void AddPoint(string accountId, int point)
		{
			lock (gate)
				accounts.First(a => a.id == accountId).point += point;
		}

		// A version record other than the shipped one: only a test's own call sets one.
		public void SetVersion(string latestVer, string forceUpdate)
		{
			lock (gate)
			{
				data.SelectSingleNode("data/version/latest_ver").InnerText = latestVer;
				data.SelectSingleNode("data/version/cur_force_update").InnerText = forceUpdate;
			}
		}

		private static string Text(XmlNode node, string path)
		{
			XmlNode n = node.SelectSingleNode(path);
			return n == null ? string.Empty : n.InnerText.Trim();
		}

		private string Setting(string name) { return Text(data, "data/" + name); }

		private static string Date(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

		private static string Encrypt(string plain)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = Encoding.ASCII.GetBytes(Key);
				aes.IV = Encoding.ASCII.GetBytes(Iv);
				byte[] bytes = Encoding.UTF8.GetBytes(plain);
				return Convert.ToBase64String(aes.EncryptCbc(bytes, aes.IV, PaddingMode.PKCS7));
			}
		}

		public byte[] Image(string path)
		{
			lock (gate)
				return images.TryGetValue(path, out byte[] b) ? b : null;
		}

		private static JsonObject Res(string code) { return new JsonObject { ["res"] = code }; }

		// Answers one API path, or null when the path is none of the service's.
		public string Handle(string path, Dictionary<string, string> f, Dictionary<string, byte[]> files, string host)
		{
			lock (gate)
			{
				Func<Dictionary<string, string>, JsonObject> open = null;
				Func<Dictionary<string, string>, Account, JsonObject> signed = null;
				switch (path)
				{
					case "sdla/app/ver": open = VersionCheck; break;
					case "slp.dlaProductList": open = ProductList; break;
					case "slp.user.account.create": open = AccountCreate; break;
					case "slp.user.account.chk.signup.path": open = SignupPathCheck; break;
					case "slp.user.account.login": open = Login; break;
					case "slp.user.account.forgot.password": open = ForgotPassword; break;
					case "slp.user.account.new.email.pwd": open = GuestJoin; break;
					case "slp.user.account.get.info": signed = AccountInfo; break;
					case "slp.user.account.secession": signed = Secession; break;
					case "slp.user.login.account.password.change": signed = PasswordChange; break;
					case "slp.user.account.profile.add": signed = ProfileAdd; break;
					case "slp.user.account.profile.edit": signed = ProfileEdit; break;
					case "slp.user.account.profile.delete": signed = ProfileDelete; break;
					case "slp.user.account.profile.img.upload":
						signed = (d, a) => ProfileImgUpload(d, a, files, host); break;
					case "slp.user.get.my.point": signed = PointInfo; break;
					case "sdla/action/log": signed = ActionLog; break;
					case "sdla/episode/episodePlayHistory": signed = PlayHistory; break;
					case "sdla/episode/categoryRotationList": signed = RotationPlayList; break;
					case "sdla/episode/categoryRotationRewardRequest": signed = RotationReward; break;
					case "sdla/episode/categoryRotationRewardHistory": signed = RotationRewardHistory; break;
					case "sdla/episode/getTopRankEpisodePlay": signed = TopRank; break;
					case "sdla/episode/permlist": signed = PermissionList; break;
					case "sdla/buy/buyProduct": signed = BuyProduct; break;
					case "sdla/buy/buyHistory": signed = PurchaseHistory; break;
					case "sdla/quest/questRequestList": signed = QuestList; break;
					case "sdla/quest/questRequest": signed = QuestComplete; break;
					case "slp.coupon.create": signed = CouponCreate; break;
					case "slp.coupon.list": signed = CouponList; break;
					case "slp.coupon.myCouponRegi": signed = CouponRegister; break;
					case "slp.coupon.use": signed = CouponUse; break;
					case "slp.coupon.myCouponList": signed = MyCouponList; break;
					case "slp.coupon.myCouponUseHistory": signed = MyCouponUseHistory; break;
					default: return null;
				}
				JsonObject answer;
				if (open != null)
					answer = open(f);
				else
				{
					Account account = accounts.FirstOrDefault(a => !a.seceded && a.id == Field(f, "account_id"));
					answer = account == null || account.token == null || account.token != Field(f, "access_token") ? Res(NOT_LOGIN) : signed(f, account);
				}
				return answer.ToJsonString();
			}
		}

		private static string Field(Dictionary<string, string> f, string key)
		{
			return f.TryGetValue(key, out string v) ? v ?? string.Empty : string.Empty;
		}

		private Account ByEmail(string email)
		{
			return accounts.LastOrDefault(a => a.email == email);
		}

		private string NewToken()
		{
			byte[] b = new byte[16];
			random.NextBytes(b);
			return Convert.ToHexString(b).ToLowerInvariant();
		}

		#region app and account

		private JsonObject VersionCheck(Dictionary<string, string> f)
		{
			JsonObject o = Res(OK);
			o["latest_ver"] = Setting("version/latest_ver");
			o["summit"] = Setting("version/summit");
			o["cur_force_update"] = Setting("version/cur_force_update");
			o["update_url"] = Setting("version/update_url");
			o["cs_email"] = Setting("version/cs_email");
			o["local_date"] = Date(DateTime.Now);
			o["info"] = Encrypt(Setting("version/info"));
			return o;
		}

		private JsonObject ProductList(Dictionary<string, string> f)
		{
			JsonObject o = Res(OK);
			o["msg"] = Encrypt(products.OuterXml);
			return o;
		}

		private JsonObject AccountCreate(Dictionary<string, string> f)
		{
			string email = Field(f, "email"), password = Field(f, "password");
			if (email == string.Empty || password == string.Empty) return Res(FAIL);
			Account old = ByEmail(email);
			if (old != null && !old.seceded) return Res(FAIL);
			Account a = new Account
			{
				id = (nextAccount++).ToString(), email = email, password = password, signupPath = Field(f, "signup_path"),
				token = NewToken(), country = Field(f, "country"), point = int.Parse(Setting("start_point"))
			};
			a.profiles.Add(new Profile { id = (nextProfile++).ToString(), name = "guest", birthday = "2015-01-01", gender = string.Empty });
			accounts.Add(a);
			JsonObject o = Res(OK);
			o["account_id"] = a.id;
			o["access_token"] = a.token;
			return o;
		}

		private JsonObject SignupPathCheck(Dictionary<string, string> f)
		{
			string email = Field(f, "email");
			if (email == string.Empty) return Res(FAIL);
			Account a = ByEmail(email);
			JsonObject o = Res(OK);
			o["signup_path"] = a == null || a.seceded ? string.Empty : a.signupPath;
			o["secession"] = a != null && a.seceded ? "Y" : "N";
			return o;
		}

		private JsonObject Login(Dictionary<string, string> f)
		{
			string email = Field(f, "email"), password = Field(f, "password");
			if (email == string.Empty || password == string.Empty) return Res(FAIL);
			Account a = ByEmail(email);
			if (a == null || a.seceded) return Res(NO_ACCOUNT);
			if (a.password != password) return Res(WRONG_PASSWORD);
			a.token = NewToken();
			JsonObject o = Res(OK);
			o["account_id"] = a.id;
			o["access_token"] = a.token;
			o["is_allow_app"] = "Y";
			o["email"] = a.email;
			o["signUpPath"] = a.signupPath;
			return o;
		}

		// The new password would go out by mail; the old one stops working.
		private JsonObject ForgotPassword(Dictionary<string, string> f)
		{
			string email = Field(f, "email");
			if (email == string.Empty) return Res(FAIL);
			Account a = ByEmail(email);
			if (a == null || a.seceded) return Res(NO_ACCOUNT);
			a.password = NewToken().Substring(0, 8);
			return Res(OK);
		}

		// A guest account takes an email and password of its own.
		private JsonObject GuestJoin(Dictionary<string, string> f)
		{
			string email = Field(f, "email"), password = Field(f, "password");
			Account a = accounts.FirstOrDefault(x => !x.seceded && x.id == Field(f, "account_id"));
			if (a == null) return Res(NO_ACCOUNT);
			if (email == string.Empty || password == string.Empty) return Res(FAIL);
			Account other = ByEmail(email);
			if (other != null && other != a && !other.seceded) return Res(FAIL);
			a.email = email;
			a.password = password;
			a.signupPath = Field(f, "signup_path");
			JsonObject o = Res(OK);
			o["account_id"] = a.id;
			return o;
		}

		private JsonObject AccountInfo(Dictionary<string, string> f, Account a)
		{
			JsonObject o = Res(OK);
			o["email"] = a.email;
			o["account_id"] = a.id;
			o["access_token"] = a.token;
			o["is_allow_app"] = "Y";
			o["country"] = a.country;
			o["cur_pf_id"] = a.profiles.Count > 0 ? a.profiles[0].id : string.Empty;
			o["star"] = a.point.ToString();
			o["login_type"] = a.signupPath;
			JsonArray list = new JsonArray();
			foreach (Profile p in a.profiles)
			{
				JsonObject po = ProfileJson(p);
				po["limit_time"] = p.limitTime;
				list.Add(po);
			}
			o["pf_list"] = list;
			return o;
		}

		private JsonObject Secession(Dictionary<string, string> f, Account a)
		{
			a.seceded = true;
			a.token = null;
			return Res(OK);
		}

		private JsonObject PasswordChange(Dictionary<string, string> f, Account a)
		{
			if (a.password != Field(f, "cur_password")) return Res(WRONG_PASSWORD);
			if (Field(f, "password") == string.Empty) return Res(FAIL);
			a.password = Field(f, "password");
			return Res(OK);
		}

		#endregion

		#region profiles

		private static JsonObject ProfileJson(Profile p)
		{
			return new JsonObject
			{
				["pf_id"] = p.id, ["name"] = p.name, ["birthday"] = p.birthday, ["gender"] = p.gender,
				["img_url"] = p.imgUrl, ["img_th_url"] = p.imgThUrl, ["hidden"] = p.hidden
			};
		}

		private static JsonObject With(JsonObject res, JsonObject fields)
		{
			foreach (KeyValuePair<string, JsonNode> pair in fields.ToList())
			{
				fields.Remove(pair.Key);
				res[pair.Key] = pair.Value;
			}
			return res;
		}

		private JsonObject ProfileAdd(Dictionary<string, string> f, Account a)
		{
			if (Field(f, "pf_name") == string.Empty) return Res(FAIL);
			Profile p = new Profile { id = (nextProfile++).ToString(), name = Field(f, "pf_name"), birthday = Field(f, "pf_birthday"), gender = Field(f, "pf_gender") };
			a.profiles.Add(p);
			return With(Res(OK), ProfileJson(p));
		}

		private JsonObject ProfileEdit(Dictionary<string, string> f, Account a)
		{
			Profile p = a.profiles.FirstOrDefault(x => x.id == Field(f, "pf_id"));
			if (p == null || Field(f, "name") == string.Empty) return Res(FAIL);
			p.name = Field(f, "name");
			p.birthday = Field(f, "birthday");
			p.gender = Field(f, "gender");
			JsonObject o = With(Res(OK), ProfileJson(p));
			o["limit_time"] = p.limitTime;
			return o;
		}

		private JsonObject ProfileDelete(Dictionary<string, string> f, Account a)
		{
			Profile p = a.profiles.FirstOrDefault(x => x.id == Field(f, "pf_id"));
			if (p == null) return Res(FAIL);
			a.profiles.Remove(p);
			JsonObject o = Res(OK);
			o["pf_id"] = p.id;
			return o;
		}

		// The client fetches the image at "http://" + img_url, so the url carries no scheme.
		private JsonObject ProfileImgUpload(Dictionary<string, string> f, Account a, Dictionary<string, byte[]> files, string host)
		{
			Profile p = a.profiles.FirstOrDefault(x => x.id == Field(f, "pf_id"));
			if (p == null || !files.TryGetValue("uploadfile", out byte[] image) || image.Length == 0) return Res(FAIL);
			string path = "profile_img/" + p.id + "_" + NewToken().Substring(0, 8) + ".png";
			images[path] = image;
			p.imgUrl = p.imgThUrl = host + "/" + path;
			JsonObject o = Res(OK);
			o["pf_id"] = p.id;
			o["img_url"] = p.imgUrl;
			o["img_th_url"] = p.imgThUrl;
			return o;
		}

		#endregion

		#region points, logs and play

		private JsonObject PointInfo(Dictionary<string, string> f, Account a)
		{
			JsonObject o = Res(OK);
			o["account_id"] = a.id;
			o["MSG"] = "success";
			o["POINT"] = a.point.ToString();
			return o;
		}

		private JsonObject ActionLog(Dictionary<string, string> f, Account a)
		{
			if (Field(f, "action_type") == string.Empty || Field(f, "episode_id") == string.Empty) return Res(FAIL);
			logs.Add(new LogEntry
			{
				accountId = a.id, profileId = Field(f, "profile_id"), type = Field(f, "action_type"), start = Field(f, "start_date"),
				end = Field(f, "end_date"), pTime = Field(f, "p_time"), episodeId = Field(f, "episode_id"), chapter = Field(f, "chapter"),
				country = Field(f, "country")
			});
			return Res(OK);
		}

		private string Category(string episodeId)
		{
			return episodeCategory.TryGetValue(episodeId, out string c) ? c : string.Empty;
		}

		// Finished chapters of a profile, the latest log of each chapter, by episode in the order first played.
		private List<KeyValuePair<string, List<LogEntry>>> PlayedChapters(Account a, string profileId)
		{
			List<KeyValuePair<string, List<LogEntry>>> played = new List<KeyValuePair<string, List<LogEntry>>>();
			foreach (LogEntry e in logs.Where(x => x.accountId == a.id && x.profileId == profileId && x.type == "ch_end"))
			{
				int i = played.FindIndex(x => x.Key == e.episodeId);
				if (i < 0) { played.Add(new KeyValuePair<string, List<LogEntry>>(e.episodeId, new List<LogEntry>())); i = played.Count - 1; }
				played[i].Value.RemoveAll(x => x.chapter == e.chapter);
				played[i].Value.Add(e);
			}
			return played;
		}

		private static JsonArray Chapters(List<LogEntry> list, bool times)
		{
			JsonArray chapters = new JsonArray();
			foreach (LogEntry e in list.OrderBy(x => x.chapter))
			{
				JsonObject c = new JsonObject { ["CHAPTER_ID"] = e.chapter };
				if (times)
				{
					c["PLAY_TIME"] = int.TryParse(e.pTime, out int t) ? t.ToString() : "0";
					c["BEGIN_DATETIME"] = e.start;
					c["END_DATETIME"] = e.end;
				}
				chapters.Add(c);
			}
			return chapters;
		}

		private JsonObject PlayHistory(Dictionary<string, string> f, Account a)
		{
			JsonArray history = new JsonArray();
			int serial = 1;
			foreach (KeyValuePair<string, List<LogEntry>> ep in PlayedChapters(a, Field(f, "profile_id")))
			{
				JsonObject episode = new JsonObject { ["EPISODE_ID"] = ep.Key, ["CHAPTER"] = Chapters(ep.Value, true) };
				history.Add(new JsonObject { ["CATEGORY_ID"] = Category(ep.Key), ["EP_PLAY_SRL"] = (serial++).ToString(), ["EPISODE_LIST"] = new JsonArray(episode) });
			}
			JsonObject o = Res(OK);
			o["play_history"] = history;
			return o;
		}

		private JsonObject RotationPlayList(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (IGrouping<string, KeyValuePair<string, List<LogEntry>>> category in PlayedChapters(a, Field(f, "profile_id")).GroupBy(x => Category(x.Key)))
			{
				JsonArray episodes = new JsonArray();
				foreach (KeyValuePair<string, List<LogEntry>> ep in category)
					episodes.Add(new JsonObject { ["EPISODE_ID"] = ep.Key, ["CHAPTER"] = Chapters(ep.Value, false) });
				list.Add(new JsonObject { ["CATEGORY_ID"] = category.Key, ["EPISODE_LIST"] = episodes });
			}
			JsonObject o = Res(OK);
			o["rotation_play_history"] = list;
			return o;
		}

		// A category pays its reward once per profile, after the profile has finished a chapter in it.
		private JsonObject RotationReward(Dictionary<string, string> f, Account a)
		{
			Profile p = a.profiles.FirstOrDefault(x => x.id == Field(f, "profile_id"));
			string category = Field(f, "category_id");
			if (p == null || category == string.Empty) return Res(FAIL);
			int chapters = PlayedChapters(a, p.id).Where(x => Category(x.Key) == category).Sum(x => x.Value.Count);
			int reward = 0;
			string msg = "fail";
			if (chapters > 0 && !p.rotationRewards.ContainsKey(category))
			{
				reward = int.Parse(Setting("rotation_reward_point"));
				a.point += reward;
				p.rotationRewards[category] = DateTime.Now;
				msg = "success";
			}
			JsonObject o = Res(OK);
			o["MSG"] = msg;
			o["ACCOUNT_POINT"] = a.point.ToString();
			o["REWARD_POINT"] = reward.ToString();
			o["CHAPTER_PLAY_RATIO"] = chapters.ToString();
			return o;
		}

		private JsonObject RotationRewardHistory(Dictionary<string, string> f, Account a)
		{
			Profile p = a.profiles.FirstOrDefault(x => x.id == Field(f, "profile_id"));
			if (p == null) return Res(FAIL);
			JsonArray list = new JsonArray();
			foreach (KeyValuePair<string, DateTime> r in p.rotationRewards)
				list.Add(new JsonObject { ["CATEGORY_ID"] = r.Key, ["REG_DATETIME"] = Date(r.Value) });
			JsonObject o = Res(OK);
			o["REWARD_HISTORY"] = list;
			return o;
		}

		// Episodes by how often they were started, over all accounts (GLOBAL) or the asking country's.
		private JsonObject TopRank(Dictionary<string, string> f, Account a)
		{
			int.TryParse(Field(f, "search_limit"), out int limit);
			bool global = Field(f, "search_boundary") == "GLOBAL";
			JsonArray list = new JsonArray();
			foreach (IGrouping<string, LogEntry> ep in logs.Where(x => x.type == "ep_start" && (global || x.country == Field(f, "country")))
				.GroupBy(x => x.episodeId).OrderByDescending(g => g.Count()).Take(limit))
				list.Add(new JsonObject { ["EPISODE_ID"] = ep.Key, ["PLAY_COUNT"] = ep.Count().ToString() });
			JsonObject o = Res(OK);
			o["EPISODE_PLAY_RANK"] = list;
			return o;
		}

		#endregion

		#region purchases

		private XmlNode Product(string id)
		{
			foreach (XmlNode p in products.SelectNodes("root/products/product"))
				if (Text(p, "id") == id) return p;
			return null;
		}

		private static string[] Ids(string text)
		{
			return text == "null" || text == string.Empty ? new string[0] : text.Split(',');
		}

		// No store confirms a receipt here, so a CASH request is refused; a POINT product is granted for
		// its price in the member's points.
		private JsonObject BuyProduct(Dictionary<string, string> f, Account a)
		{
			XmlNode product = Product(Field(f, "product_id"));
			if (product == null || Field(f, "pay_method") != "POINT" || !int.TryParse(Text(product, "point"), out int price) || a.point < price) return Res(FAIL);
			a.point -= price;
			List<string> episodes = new List<string>(Ids(Text(product, "episode_id")));
			foreach (string category in Ids(Text(product, "category_id")))
				episodes.AddRange(episodeCategory.Where(x => x.Value == category).Select(x => x.Key));
			DateTime now = DateTime.Now;
			int period = int.Parse(Text(product, "period"));
			a.purchases.Add(new Purchase
			{
				productId = Text(product, "id"), payMethod = Field(f, "pay_method"), price = price.ToString(), receipt = Field(f, "reciept"),
				title = Text(product, "title"), period = period.ToString(), episodes = episodes.Distinct().ToArray(),
				regDate = now, expiredDate = Text(product, "using_unit") == "month" ? now.AddMonths(period) : now.AddDays(period)
			});
			JsonObject o = Res(OK);
			o["ACCOUNT_ID"] = a.id;
			o["MSG"] = "START_POINT:" + a.point;
			return o;
		}

		private JsonObject PurchaseHistory(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (Purchase p in a.purchases)
				list.Add(new JsonObject
				{
					["app_id"] = Field(f, "app_id"), ["product_id"] = p.productId, ["pay_method"] = p.payMethod, ["price"] = p.price,
					["receipt"] = p.receipt, ["reg_date"] = Date(p.regDate), ["expired_date"] = Date(p.expiredDate), ["period"] = p.period,
					["refund"] = "N", ["goods_name"] = p.title
				});
			JsonObject o = Res(OK);
			o["buy_list"] = list;
			return o;
		}

		private JsonObject PermissionList(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			DateTime now = DateTime.Now;
			foreach (Purchase p in a.purchases.Where(x => x.expiredDate > now))
				foreach (string ep in p.episodes)
					list.Add(new JsonObject { ["episode_id"] = ep, ["begin_datetime"] = Date(p.regDate), ["end_datetime"] = Date(p.expiredDate) });
			JsonObject o = Res(OK);
			o["ep_list"] = list;
			o["local_date"] = Date(now);
			return o;
		}

		#endregion

		#region quests

		// "once" quests pay one time per account, "daily" ones once a day.
		private bool Available(Account a, Quest q)
		{
			if (!a.questsDone.TryGetValue(q.id, out DateTime done)) return true;
			return q.unit == "daily" && done.Date < DateTime.Now.Date;
		}

		private JsonObject QuestList(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (Quest q in quests)
				list.Add(new JsonObject { ["questID"] = q.id, ["available"] = Available(a, q) ? "able" : "disable", ["point"] = q.point.ToString() });
			JsonObject o = Res(OK);
			o["QUEST_LIST"] = list;
			o["LOCAL_DATE"] = Date(DateTime.Now);
			return o;
		}

		private JsonObject QuestComplete(Dictionary<string, string> f, Account a)
		{
			Quest q = quests.FirstOrDefault(x => x.id == Field(f, "quest_id"));
			if (q == null || !Available(a, q)) return Res(FAIL);
			a.questsDone[q.id] = DateTime.Now;
			a.point += q.point;
			JsonObject o = Res(OK);
			o["MSG"] = "success";
			o["CODE"] = OK;
			o["QUEST_ID"] = q.id;
			o["ACCOUNT_ID"] = a.id;
			o["ACCOUNT_POINT"] = a.point.ToString();
			o["PROFILE_ID"] = Field(f, "profile_id");
			return o;
		}

		#endregion

		#region coupons

		private const string CouponLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		// A coupon made here carries the service's coupon product and skin; the product is the free first
		// episode's, so using one grants nothing.
		private JsonObject CouponCreate(Dictionary<string, string> f, Account a)
		{
			StringBuilder code = new StringBuilder();
			for (int i = 0; i < 16; i++) code.Append(CouponLetters[random.Next(CouponLetters.Length)]);
			DateTime now = DateTime.Now;
			coupons.Add(new Coupon { code = code.ToString(), start = now, end = now.AddDays(int.Parse(Setting("coupon_valid_days"))) });
			JsonObject o = Res(OK);
			o["coupon_code"] = code.ToString();
			return o;
		}

		private JsonObject CouponJson(Coupon c, string appId)
		{
			return new JsonObject
			{
				["coupon_title"] = string.Empty, ["app_id"] = appId, ["product_id"] = Setting("coupon_product_id"), ["skin_id"] = Setting("coupon_skin_id"),
				["special_skin_code"] = string.Empty, ["start_date"] = Date(c.start), ["end_date"] = Date(c.end),
				["reg_date"] = c.owner == null ? string.Empty : Date(c.regDate), ["coupon_code"] = c.code
			};
		}

		private JsonObject CouponList(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (Coupon c in coupons.Where(x => x.owner == null && x.end > DateTime.Now)) list.Add(CouponJson(c, Field(f, "app_id")));
			JsonObject o = Res(OK);
			o["coupon_list"] = list;
			return o;
		}

		private Coupon FindCoupon(string code)
		{
			return coupons.FirstOrDefault(x => x.code == code.Replace("-", string.Empty).ToUpperInvariant());
		}

		private JsonObject CouponRegister(Dictionary<string, string> f, Account a)
		{
			if (Field(f, "coupon_code") == string.Empty) return Res(FAIL);
			Coupon c = FindCoupon(Field(f, "coupon_code"));
			JsonObject o = Res(OK);
			if (c == null || c.owner != null || c.end < DateTime.Now)
			{
				o["success"] = "FALSE";
				o["MSG"] = c == null ? "not exist" : c.owner != null ? "already registered" : "expired";
				return o;
			}
			c.owner = a.id;
			c.regDate = DateTime.Now;
			o["success"] = "TRUE";
			o["MSG"] = "success";
			return o;
		}

		private JsonObject CouponUse(Dictionary<string, string> f, Account a)
		{
			Coupon c = FindCoupon(Field(f, "coupon_code"));
			if (c == null || c.usedBy != null || (c.owner != null && c.owner != a.id) || c.end < DateTime.Now) return Res(FAIL);
			DateTime now = DateTime.Now;
			if (c.owner == null) { c.owner = a.id; c.regDate = now; }
			c.usedBy = a.id;
			c.useDate = now;
			JsonObject o = Res(OK);
			o["RES"] = OK;
			o["CODE"] = c.code;
			o["MSG"] = "success";
			return o;
		}

		private JsonObject MyCouponList(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (Coupon c in coupons.Where(x => x.owner == a.id)) list.Add(CouponJson(c, Field(f, "app_id")));
			JsonObject o = Res(OK);
			o["myCouponList"] = list;
			return o;
		}

		private JsonObject MyCouponUseHistory(Dictionary<string, string> f, Account a)
		{
			JsonArray list = new JsonArray();
			foreach (Coupon c in coupons.Where(x => x.usedBy == a.id))
			{
				JsonObject o2 = CouponJson(c, Field(f, "app_id"));
				o2["use_date"] = Date(c.useDate);
				list.Add(o2);
			}
			JsonObject o = Res(OK);
			o["useHistory"] = list;
			return o;
		}

		#endregion
	}
}
