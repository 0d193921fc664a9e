// Stand-in of the game's server (the real one can't be had): the WebRPC backend that answers the client's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using static JsonData.JsonUtils;

namespace Server
{
	/// <summary>
	/// Answers each WebRPC with the JSON its branch in PhotonManager.OnWebRpcResponse reads. That method routes a
	/// reply by the first RPC name found anywhere in its text, so every reply carries its own name (in a Method
	/// field) and no other; "strip" branches get exactly [{...}], list branches a JSON array, the rest an object.
	/// Any reply holding "Status":"0" is the error reply: the client then logs out.
	/// </summary>
	public static class Backend
	{
		static readonly object Gate = new object();
		static readonly JsonSerializerSettings Options = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
		static readonly Random Rng = new Random();

		class Message : InboxData { public string OfferCoins, OfferHammer; }

		public static void Install(string accountsPath)
		{
			Accounts.Load(accountsPath);
			PhotonServer.WebRpcHandler = Handle;
			PhotonServer.PluginFactory = (name, room) => name == "LatestTeenPatti" ? new TeenPattiPlugin() : null;
		}

		/// <summary>parameters: the Dictionary&lt;string,string&gt; or Dictionary&lt;string,byte[]&gt; the client sent.</summary>
		public static string Handle(string name, object parameters)
		{
			var p = new Dictionary<string, string>();
			byte[] image = null;
			if (parameters is IDictionary d)
				foreach (DictionaryEntry e in d)
				{
					if (e.Value is byte[] b && (string)e.Key == "Base64Image") image = b;
					else p[(string)e.Key] = e.Value is byte[] v ? Encoding.ASCII.GetString(v) : Convert.ToString(e.Value, CultureInfo.InvariantCulture);
				}
			lock (Gate)
			{
				Accounts.Refresh();
				return Reply(name, p, image);
			}
		}

		static string Reply(string name, Dictionary<string, string> p, byte[] image)
		{
			Account a = Accounts.Find(Get(p, "UserId"));
			switch (name)
			{
				case "CreateProfile": return Login(p);
				case "UserLogout":
					// Always answered normally: an error reply would make the client send UserLogout again.
					if (a != null) { a.SessionKey = null; a.ForcefullyLogout = false; Accounts.Save(); }
					return Json(new UserProfile { Msg = "Logged out", Method = name });
				case "defaultuserdata":
				{
					var c = Common();
					foreach (var x in c.signupbenefit) x.Method = name;
					foreach (var x in c.tablerules) x.Method = name;
					foreach (var x in c.chatmessages) x.Method = name;
					return Json(c);
				}
				case "SignUpBenefit": { var s = Common().signupbenefit[0]; s.Method = name; return One(s); }
				case "GetChatMessage": { var m = Common().chatmessages; foreach (var x in m) x.Method = name; return Json(m); }
				case "getGameTableRules": { var t = Common().tablerules; foreach (var x in t) x.Method = name; return Json(t); }
				case "getplanlist":
				{
					var plans = Data<PlanPurchagePojo>("plans");
					plans.NormalPlan = plans.NormalPlan.Where(x => x.IsActive).ToArray();
					foreach (var x in plans.NormalPlan) x.Method = name;
					return Json(plans);
				}
				case "GetAvatarImage": { var l = Data<AvtarPojo[]>("avatars"); foreach (var x in l) x.Method = name; return Json(l); }
				case "dealerlist": { var l = Data<DealerPojo[]>("dealers"); foreach (var x in l) x.method = name; return Json(l); }
				case "getplayontable": { var l = Data<Dictionary<string, OpencasinoTable[]>>("casino")["open"]; foreach (var x in l) x.Method = name; return Json(l); }
				case "getstageplan":
				{
					// The client shows this reply as a gift (GiftPojo); it carries the stage plans as text and credits nothing.
					var text = string.Join("\n", Data<RangePojo[]>("stages").Select(x => x.StageName + ": " + x.MinimumRange + " - " + x.MaximumRange));
					return One(new GiftPojo { OfferCoins = "0", OfferHammer = "0", OfferMessage = text, TotalCoins = a == null ? null : S(a.Chips), TotalHammer = a == null ? null : S(a.Hammers), Method = name });
				}
				case "GetBot": { var bots = Data<BotPojo[]>("bots"); var b = bots[Rng.Next(bots.Length)]; b.Method = name; return One(b); }
				case "getplayerstatic":
				{
					// Also asked about players that have no account here: a bot is answered from its profile.
					var bot = Data<BotPojo[]>("bots").FirstOrDefault(y => y.UserId == Get(p, "UserId"));
					var x = a ?? new Account { Name = bot?.Name ?? "", Pic = bot?.Pic ?? "", Chips = D(bot?.Points) };
					var g = Enumerable.Reverse(x.GameStatics).Take(3).ToList();
					while (g.Count < 3) g.Add(new GameStatics { GameStatue = "-", Coin = "0" });
					return Json(new UserStats { UserId = Get(p, "UserId"), Name = x.Name, Pic = x.Pic, BalanceCoin = S(x.Chips), WonCoin = S(x.WonCoin),
						GamePlayed = x.GamePlayed.ToString(), GameWon = x.GameWon.ToString(), GameLost = x.GameLost.ToString(), Method = name, GameStatics = g.ToArray() });
				}
			}
			if (a == null) return Fail(name, "Unknown user. Please log in again.");
			switch (name)
			{
				case "getuserdatanew":
				{
					// A gift handed out here is credited with the next user data: the client adds it when the player takes
					// it. No gift goes out while the daily bonus waits, as claiming the bonus would overtake its totals.
					var pending = Data<GiftPojo[]>("offers").FirstOrDefault(x => x.OfferId == a.PendingOffer);
					if (pending != null) { Credit(a, pending.OfferCoins, pending.OfferHammer); a.PendingOffer = null; Accounts.Save(); }
					var score = Score(a, name, p);
					var bonus = Bonus(a, name, false, false);
					var gift = string.CompareOrdinal(bonus.CurrentDate, bonus.UpComingRedeemOn) < 0 ? Offer(a, name, false, true) : null;
					return Json(new CommonUserData
					{
						AvatarImage = new[] { new AvtarPojo { Image = a.Pic, ImgType = "user", Method = name } },
						Score = new[] { score },
						invitedate = new[] { Invite(a, name) },
						bonustime = new[] { bonus },
						redeemoffer = gift == null ? new GiftPojo[0] : new[] { gift },
						ExistsPlayingGameInfo = a.ExistsPlayingGameInfo == null ? new ExistsPlayingGameInfo[0] : new[] { a.ExistsPlayingGameInfo },
						OnlinePlayer = new[] { new OnlinePlayer { OpenCasino = Accounts.All.Count(x => x.SessionKey != null).ToString(),
							PrivateCasino = Accounts.All.Count(x => x.SessionKey != null && x.PrivateTable != null).ToString() } }
					});
				}
				case "getscorewithsessionkeyappversion":
				case "UpdatePoints":  // client amounts are not trusted: both report the account's values
				case "UpdateHammer":
					return One(Score(a, name, p));
				case "planpurchase":
				{
					// A plan is credited only for a receipt the store confirms as a paid purchase of the plan's product,
					// once. The store stand-in pays nothing unless a test asks it to: the chips stay as they are.
					var plan = Data<PlanPurchagePojo>("plans").NormalPlan.FirstOrDefault(x => x.PlanId == Get(p, "PlanId"));
					if (plan != null && UnityEngine.Purchasing.Store.Consume(Get(p, "Receipt"), plan.StoreKey))
					{
						Credit(a, plan.TotalCoins, plan.TotalHammer);
						Accounts.Save();
					}
					return One(Score(a, name, p));
				}
				case "createtable":
				{
					string code;
					do code = Rng.Next(100000, 1000000).ToString(); while (Accounts.All.Exists(x => x.PrivateTable?.EndsWith(code) == true));
					// The table's name is "owner_code": the table shows the part after '_' as its invite code.
					a.PrivateTable = a.UserId + "_" + code;
					Accounts.Save();
					return One(new CreatePrivateTable { Exists = "true", TableNo = code, TableName = a.PrivateTable, UserId = a.UserId, Method = name });
				}
				case "jointable":
				{
					string no = Get(p, "TableNo").Trim();
					Account t = no == "" ? null : Accounts.All.Find(x => x.PrivateTable == no || x.PrivateTable?.EndsWith("_" + no) == true);
					return One(new CreatePrivateTable { Exists = t != null ? "true" : "false", TableNo = t != null ? no : null, TableName = t?.PrivateTable, UserId = a.UserId, Method = name });
				}
				case "getprivatecasinolist":
				{
					var l = Data<Dictionary<string, OpencasinoTable[]>>("casino")["private"].ToList();
					if (a.PrivateTable != null)
					{
						// The player's own private table, with the private table rules; the client names the room after GameType.
						var r = Common().tablerules.First(x => x.TableType == "Private");
						l.Add(new OpencasinoTable { Id = a.PrivateTable, Subcordinatorid = a.UserId, GameType = a.PrivateTable, TableName = a.PrivateTable, MaxPlayer = "7",
							OccupentPlayer = "0", InitialBet = r.BootAmount, MaxBet = r.MaxChaal, MaxPot = r.MaxPot, PrivateTableId = a.PrivateTable });
					}
					foreach (var x in l) x.Method = name;
					return Json(l);
				}
				case "redeemreferral":
				{
					string code = Get(p, "ReferralCode").Trim().ToUpperInvariant();
					var owner = Accounts.All.Find(x => x.RefferCode == code);
					var codes = Data<Dictionary<string, RefrralCodeData>>("codes");
					var r = new RefrralCodeData { OfferCoins = "0", OfferHammer = "0", Method = name, UserId = a.UserId };
					if (owner == a || (owner == null && !codes.ContainsKey(code))) r.Status = "Invalid Referral Code";
					else if (a.RedeemedCodes.Contains(code)) r.Status = "Already Redeemed";
					else
					{
						var rw = Rewards();
						r.Status = "Redeemed";
						r.OfferCoins = owner != null ? rw["InviteeCoins"] : codes[code].OfferCoins;
						r.OfferHammer = owner != null ? rw["InviteeHammer"] : codes[code].OfferHammer;
						Credit(a, r.OfferCoins, r.OfferHammer);
						if (owner != null) Credit(owner, rw["InvitorCoins"], rw["InvitorHammer"]);
						a.RedeemedCodes.Add(code);
						Accounts.Save();
					}
					r.TotalCoins = S(a.Chips);
					r.TotalHammer = S(a.Hammers);
					return One(r);
				}
				case "notificationlist":
				{
					var l = Data<Message[]>("inbox").Where(m => !a.ReadMessages.Contains(m.Id))
						.Select(m => new InboxData { Id = m.Id, UserId = a.UserId, Msg = m.Msg, IsType = m.IsType, Method = name }).ToArray();
					// An empty array would carry no name and be dropped; the client reads an entry without Id as "empty".
					return Json(l.Length > 0 ? l : new[] { new InboxData { UserId = a.UserId, Method = name } });
				}
				case "readnotification":
				{
					var m = Data<Message[]>("inbox").FirstOrDefault(x => x.Id == Get(p, "Id") && !a.ReadMessages.Contains(x.Id));
					var r = new RefrralCodeData { OfferCoins = "0", OfferHammer = "0", Method = name, UserId = a.UserId };
					if (m != null)
					{
						r.OfferCoins = m.OfferCoins;
						r.OfferHammer = m.OfferHammer;
						Credit(a, m.OfferCoins, m.OfferHammer);
						a.ReadMessages.Add(m.Id);
						Accounts.Save();
					}
					r.TotalCoins = S(a.Chips);
					r.TotalHammer = S(a.Hammers);
					return One(r);
				}
				case "invitedata": return One(Invite(a, name));
				case "getbonustime": return One(Bonus(a, name, false, false));
				case "redeembonus": return One(Bonus(a, name, false, true));
				case "redeemvideobonus": return One(Bonus(a, name, true, true));
				case "RedeemOffer": return One(Offer(a, name, true));
				case "updatedevicetoken":
					a.DeviceToken = Get(p, "DeviceToken");
					Accounts.Save();
					return One(new UpdateDeviceToken { UserId = a.UserId, DeviceToken = a.DeviceToken, Method = name });
				case "updateprofilepic":
					a.Pic = Get(p, "PicUrl");
					Accounts.Save();
					return One(new AvtarPojo { Image = a.Pic, Method = name, ImgType = "user" });
				case "profilepic":
					// No reply branch in the client. The picture is kept in a file beside the accounts file.
					if (image != null)
					{
						string file = Path.Combine(Path.GetDirectoryName(Accounts.FilePath), "pic_" + a.UserId + ".png");
						Directory.CreateDirectory(Path.GetDirectoryName(file));
						File.WriteAllBytes(file, image);
						a.Pic = new Uri(file).AbsoluteUri;
						Accounts.Save();
					}
					return One(new AvtarPojo { Image = a.Pic, Method = name, ImgType = "custom" });
				case "withdrawalrequest":
				{
					// The requested chips leave the account (the client allows 500 up to less than the balance).
					decimal c = D(Get(p, "Coins"));
					bool ok = c >= 500 && c < a.Chips;
					if (ok) { a.Chips -= c; Accounts.Save(); }
					return Json(new WithdrawPojo { UserId = a.UserId, Coins = S(ok ? c : 0), Msg = ok ? "Withdraw request submitted" : "Amount not allowed", Method = name });
				}
				case "dealerchange":
					a.DealerId = Get(p, "DealerId");
					Accounts.Save();
					return Json(new DealerChangeResponsePojo { UserId = a.UserId, Points = S(a.Chips), Method = name });
				case "changepassword":
				{
					// Any password the client sends is taken, as the client shows it as changed and keeps it for its remembered login.
					a.Password = Get(p, "Password");
					Accounts.Save();
					return Json(new UserProfile { Msg = "Password changed", Method = name });
				}
				case "updateplayername":
				{
					// The name the client sends is taken as it is, as the lobby shows it.
					a.Name = Get(p, "UserName");
					Accounts.Save();
					return Json(new UserProfile { Msg = "success", Method = name });
				}
			}
			return "[]";
		}

		/// <summary>CreateProfile: the user name comes under FacebookId with Password; a Facebook login has IsGuest "0".</summary>
		static string Login(Dictionary<string, string> p)
		{
			const string name = "CreateProfile";
			string id = Get(p, "FacebookId");
			bool fb = Get(p, "IsGuest") == "0";
			if (id == "") return Fail(name, "Please enter username");
			var a = Accounts.All.Find(x => fb ? x.FacebookId == id : x.Login == id);
			if (a == null)
			{
				var benefit = Common().signupbenefit[0];
				a = Data<Account>("account");
				a.UserId = (Accounts.All.Select(x => long.TryParse(x.UserId, out long v) ? v : 0).DefaultIfEmpty(100000).Max() + 1).ToString();
				a.RefferCode = "REF" + a.UserId;
				a.IsGuest = fb ? "0" : "1";
				if (fb) a.FacebookId = id; else { a.Login = id; a.Password = Get(p, "Password"); }
				a.Name = fb && Get(p, "Name") != "" ? Get(p, "Name") : id;
				a.Email = Get(p, "Email");
				if (Get(p, "Pic") != "") a.Pic = Get(p, "Pic");
				Credit(a, fb ? benefit.FacebookPoint : benefit.GuestPoint, fb ? benefit.FacebookHammer : benefit.GuestHammer);
				a.CreateDate = T(DateTime.Now);
				a.BonusTime = DateTime.Now; // the first daily bonus is due a day after signing up
				Accounts.All.Add(a);
			}
			else if (!fb && a.Password != Get(p, "Password")) return Fail(name, "Invalid username or password");
			a.SessionKey = Guid.NewGuid().ToString("N");
			a.DeviceId = Get(p, "DeviceId");
			a.DeviceType = Get(p, "DeviceType");
			if (Get(p, "DeviceToken") != "") a.DeviceToken = Get(p, "DeviceToken");
			Accounts.Save();
			var tables = Data<TableModel[]>("tables");
			var dealer = Data<DealerPojo[]>("dealers").FirstOrDefault(x => x.dealerid == a.DealerId);
			if (dealer != null) foreach (var t in tables) t.DealerImage = dealer.dealeriamge;
			return Json(new UserInfo
			{
				UserProfile = new[] { new UserModel { UserId = a.UserId, UserName = a.Name, Points = S(a.Chips), Pic = a.Pic, Method = name, Hammer = S(a.Hammers),
					TableCoin = a.TableCoin, CoinLength = a.CoinLength, PlayerId = a.UserId, DeviceId = a.DeviceId, IsGuest = a.IsGuest, FacebookId = fb ? a.FacebookId : a.Login,
					Email = a.Email, DeviceType = a.DeviceType, CreateDate = a.CreateDate, Level = a.Level, DeviceToken = a.DeviceToken, RefferCode = a.RefferCode,
					RefferalUrl = AssemblyCSharp.Urls.PLAY_STORE_URL + "&referrer=" + a.RefferCode, SessionKey = a.SessionKey, Status = "1", Msg = "Login successful", IsPlaying = Playing(a),
					LogoutMsg = "You are already playing at a table. Please try again once you have left it." } },
				TableInfo = tables
			});
		}

		static GetScorePojo Score(Account a, string method, Dictionary<string, string> p)
		{
			var table = Data<TableModel[]>("tables")[0];
			return new GetScorePojo { Points = S(a.Chips), Hammer = S(a.Hammers), Method = method, UserId = a.UserId, Name = a.Name, PlayerId = a.UserId,
				IsActive = a.IsActive ? "1" : "0", StatusMessage = a.IsActive ? null : "Your account has been deactivated. Kindly contact Support",
				IsSessionKey = p.ContainsKey("SessionKey") ? (a.SessionKey != null && p["SessionKey"] == a.SessionKey ? "1" : "0") : null,
				SessionError = "You are logged in on another device", TableCoin = a.TableCoin, CoinLength = a.CoinLength, IsOpenCasino = table.IsOpenCasino,
				IsPrivateCasino = table.IsPrivateCasino, UserName = a.Name, ForcefullyLogout = a.ForcefullyLogout ? "1" : "0", PlayerTime = a.PlayerTime, IsPlaying = Playing(a) };
		}

		/// <summary>"true" while the account's recorded table is a live room whose plugin still seats the player.</summary>
		static string Playing(Account a)
		{
			bool held = a.ExistsPlayingGameInfo != null && PhotonServer.Rooms.Any(r => r.Name == a.ExistsPlayingGameInfo.RoomName
				&& r.PluginInstance is TeenPattiPlugin t && t.Seats.Any(x => x != null && x.UserId == a.UserId));
			return held ? "true" : "false";
		}

		static InviteData Invite(Account a, string method)
		{
			var r = Rewards();
			return new InviteData { RefferCode = a.RefferCode, InvitorCoins = r["InvitorCoins"], InvitorHammer = r["InvitorHammer"],
				InviteeCoins = r["InviteeCoins"], InviteeHammer = r["InviteeHammer"], Method = method };
		}

		/// <summary>Daily or video bonus: credited by a redeem when due, and always tells the next time.</summary>
		static BonusData Bonus(Account a, string method, bool video, bool redeem)
		{
			var r = Rewards();
			string k = video ? "VideoBonus" : "DailyBonus";
			double minutes = double.Parse(r[k + "Minutes"], CultureInfo.InvariantCulture);
			DateTime now = DateTime.Now;
			DateTime? last = video ? a.VideoBonusTime : a.BonusTime;
			decimal c = 0, h = 0;
			if (redeem && (last == null || now >= last.Value.AddMinutes(minutes)))
			{
				c = D(r[k + "Coins"]);
				h = D(r[k + "Hammer"]);
				Credit(a, r[k + "Coins"], r[k + "Hammer"]);
				last = now;
				if (video) a.VideoBonusTime = now; else a.BonusTime = now;
				Accounts.Save();
			}
			return new BonusData { TotalCoins = S(a.Chips), TotalHammer = S(a.Hammers), BonusCoins = S(c), BonusHammer = S(h), Method = method, UserId = a.UserId,
				LastRedeemed = last == null ? "" : T(last.Value), CurrentDate = T(now), UpComingRedeemOn = T(last == null ? now : last.Value.AddMinutes(minutes)) };
		}

		/// <summary>
		/// The first gift offer this account has not had yet, credited now, or later (with the next user data) as the
		/// account's pending offer; its totals include it. None left gives null, or an empty gift.
		/// </summary>
		static GiftPojo Offer(Account a, string method, bool always, bool later = false)
		{
			var o = Data<GiftPojo[]>("offers").FirstOrDefault(x => !a.RedeemedOffers.Contains(x.OfferId));
			if (o == null && !always) return null;
			decimal c = 0, h = 0;
			if (o != null)
			{
				if (later) { a.PendingOffer = o.OfferId; c = D(o.OfferCoins); h = D(o.OfferHammer); }
				else Credit(a, o.OfferCoins, o.OfferHammer);
				a.RedeemedOffers.Add(o.OfferId);
				Accounts.Save();
			}
			else o = new GiftPojo { OfferCoins = "0", OfferHammer = "0", OfferMessage = "No new offer right now" };
			o.TotalCoins = S(a.Chips + c);
			o.TotalHammer = S(a.Hammers + h);
			o.Method = method;
			return o;
		}

		static void Credit(Account a, string coins, string hammers)
		{
			a.Chips += D(coins);
			a.Hammers += D(hammers);
		}

		static string Fail(string method, string message)
		{
			return Json(new Error { UserProfile = new[] { new UserProfile { Msg = message, Method = method, Status = "0" } } });
		}

		static CommonUserDataPojo Common() { return Data<CommonUserDataPojo>("defaultuserdata"); }
		static Dictionary<string, string> Rewards() { return Data<Dictionary<string, string>>("rewards"); }

		static T Data<T>(string file)
		{
			string dir = Path.Combine(Path.GetDirectoryName(typeof(Backend).Assembly.Location), "data");
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(dir, file + ".json")));
		}

		static string Json(object o) { return JsonConvert.SerializeObject(o, Formatting.None, Options); }
		static string One(object o) { return "[" + Json(o) + "]"; }
		static string Get(Dictionary<string, string> p, string key) { return p.TryGetValue(key, out string v) && v != null ? v : ""; }
		static string S(decimal v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
		static string T(DateTime t) { return t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }
		static decimal D(string s) { return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v) ? v : 0; }
	}
}
