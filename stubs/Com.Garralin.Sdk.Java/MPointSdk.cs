// Stand-in for the Java library of the mPoint payment SDK (com.garralin.sdk), the code the
// Com.Garralin.Sdk binding calls through JNI: there is no Java here, so it answers those calls
// through Java.Interop's JavaCode. An mPoint made with the server's address, the client's account
// and the transaction (username) asks the server for the wallets open to it on initialize and shows
// them through the delegate (DisplayCards); initWallet has the server authorize the chosen wallet and
// answers the delegate: the payment confirmed, or its status (declined) otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Com.Garralin.Sdk.Dao;
using Com.Garralin.Sdk.Interfaces;
using Java.Interop;
using Newtonsoft.Json.Linq;

namespace Com.Garralin.Sdk.Java
{
    public static class MPointSdk
    {
        class Session
        {
            public string Url, Username;
            public int ClientId, Account;
            public IMPointDelegate Delegate;
            public List<MPointCardInfo> Cards;
            public MPointTxnInfo Txn;
        }

        static readonly HttpClient http = new HttpClient();
        static readonly ConditionalWeakTable<object, Session> sessions = new ConditionalWeakTable<object, Session>();
        static readonly ConditionalWeakTable<object, object[]> values = new ConditionalWeakTable<object, object[]>();

        /// <summary>Gives the SDK's classes their Java code (the app's Java libraries load with it).</summary>
        public static void Register()
        {
            JavaCode.Register("com/garralin/sdk/mPoint", MPoint);
            // the SDK's data objects answer what they were made with: card (name, type), type (id), transaction (id, order)
            JavaCode.Register("com/garralin/sdk/dao/mPointCardInfo", (m, self, a) => Value(self, m.StartsWith("getName") ? 0 : 1));
            JavaCode.Register("com/garralin/sdk/dao/mPointCardInfo$TYPES", (m, self, a) => Value(self, 0));
            JavaCode.Register("com/garralin/sdk/dao/mPointTxnInfo", (m, self, a) => Value(self, m.StartsWith("getID") ? 0 : 1));
        }

        static object Value(object self, int index) => values.TryGetValue(self, out var v) && index < v.Length ? v[index] : null;

        static T Made<T>(params object[] fields) where T : class, global::Android.Runtime.IJavaObject
        {
            var peer = JavaCode.NewPeer<T>();
            values.AddOrUpdate(peer, fields);
            return peer;
        }

        static object MPoint(string member, IJavaPeerable self, IntPtr[] args)
        {
            if (member.StartsWith("("))
            {
                // new mPoint(url, delegate, username, password, clientid, account?, ...)
                sessions.AddOrUpdate(self, new Session
                {
                    Url = JavaCode.Get(args[0])?.ToString(), Delegate = JavaCode.Get(args[1]) as IMPointDelegate, Username = JavaCode.Get(args[2])?.ToString(),
                    ClientId = (int)args[4], Account = member.StartsWith("(Ljava/net/URL;Lcom/garralin/sdk/interfaces/mPointDelegate;Ljava/lang/String;Ljava/lang/String;II") ? (int)args[5] : 0,
                });
                return null;
            }
            if (!sessions.TryGetValue(self, out var session))
                return null;
            var mpoint = (Sdk.MPoint)self;
            switch (member.Substring(0, member.IndexOf('.')))
            {
                case "getCards":
                    return session.Cards;
                case "getTxnInfo":
                    return session.Txn;
                case "initialize":
                    Call(session, "initialize", null, answer =>
                    {
                        session.Txn = Made<MPointTxnInfo>((int?)answer["transactionId"] ?? 0, (string)answer["orderNo"]);
                        session.Cards = answer["cards"].Select(c => Made<MPointCardInfo>((string)c["name"], Made<MPointCardInfo.TYPES>((int)c["id"]))).ToList();
                        session.Delegate.DisplayCards(session.Cards, mpoint);
                    }, mpoint);
                    break;
                case "initWallet":
                    var card = JavaCode.Get(args[0]) as MPointCardInfo;
                    Call(session, "wallet", card == null ? null : (int?)Value(Value(card, 1), 0), answer =>
                    {
                        if ((string)answer["status"] == "PAID")
                            session.Delegate.DisplayPaymentConfirmation(session.Txn, (int)answer["code"], mpoint);
                        else
                            session.Delegate.HandleStatus(new List<RecordMap>(), JavaCode.NewPeer<Client.Client>(), mpoint);
                    }, mpoint);
                    break;
            }
            return null;
        }

        // The SDK's request to the mPoint server, off the main thread as on the phone; a failed
        // request reaches the delegate's HandleError.
        static void Call(Session session, string action, int? cardType, Action<JToken> answered, Sdk.MPoint mpoint)
        {
            Task.Run(async () =>
            {
                try
                {
                    var body = new JObject { ["clientId"] = session.ClientId, ["account"] = session.Account, ["username"] = session.Username, ["cardType"] = cardType };
                    var response = await http.PostAsync(new Uri(new Uri(session.Url), action), new StringContent(body.ToString(), Encoding.UTF8, "application/json"));
                    response.EnsureSuccessStatusCode();
                    answered(JToken.Parse(await response.Content.ReadAsStringAsync()));
                }
                catch (Exception e)
                {
                    session.Delegate?.HandleError(new global::Java.Lang.Exception(e.Message), null, mpoint);
                }
            });
        }
    }
}
