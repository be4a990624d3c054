// Stands in for the game's REST server (the API NetWorkManager posts to): POST /<api> with a JSON
// body, JSON reply. Keeps user backups by uid and mailboxes by user id (in memory and in the data
// folder) and redeems the coupons of the coupon file (lines code|gold|state, state open, closed
// or used-up), each at most once per user.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

public class RestServer
{
    public class Mail
    {
        public string mailId { get; set; }
        public string senderName { get; set; }
        public string message { get; set; }
        public string item { get; set; }
    }

    class Coupon
    {
        public int gold;
        public string state;
    }

    readonly HttpListener listener = new HttpListener();
    readonly string dataDir;
    readonly Dictionary<string, Coupon> coupons = new Dictionary<string, Coupon>();
    Dictionary<string, string> backups = new Dictionary<string, string>();
    Dictionary<string, List<Mail>> mailboxes = new Dictionary<string, List<Mail>>();
    readonly HashSet<string> redeemed = new HashSet<string>();

    public RestServer(int port, string dataDir, string couponFile)
    {
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        this.dataDir = dataDir;

        foreach (string line in File.ReadAllLines(couponFile))
        {
            string[] column = line.Split('|');
            if (column.Length == 3)
                coupons[column[0]] = new Coupon { gold = int.Parse(column[1]), state = column[2] };
        }

        Directory.CreateDirectory(dataDir);
        if (File.Exists(DataFile("backups.json")))
            backups = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(DataFile("backups.json")));
        if (File.Exists(DataFile("mailboxes.json")))
            mailboxes = JsonSerializer.Deserialize<Dictionary<string, List<Mail>>>(File.ReadAllText(DataFile("mailboxes.json")));
        if (File.Exists(DataFile("redeemed.txt")))
            redeemed.UnionWith(File.ReadAllLines(DataFile("redeemed.txt")));
    }

    public void Start()
    {
        listener.Start();
        new Thread(Loop) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Close();
    }

    void Loop()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = listener.GetContext();
            }
            catch (Exception)
            {
                return; // stopped
            }

            int status = 200;
            JsonObject reply;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                reply = Handle(context.Request.Url.AbsolutePath.Trim('/'), JsonNode.Parse(body).AsObject());
                if (reply == null)
                {
                    status = 404;
                    reply = new JsonObject { ["error"] = "no such api" };
                }
            }
            catch (Exception e)
            {
                status = 400;
                reply = new JsonObject { ["error"] = e.Message };
            }

            byte[] bytes = Encoding.UTF8.GetBytes(reply.ToJsonString());
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }

    JsonObject Handle(string api, JsonObject request)
    {
        switch (api)
        {
            case "confirmCoupon": return ConfirmCoupon((string)request["coupon"], (string)request["userId"]);
            case "userDataBackup": return UserDataBackup((string)request["uid"], (string)request["data"]);
            case "userDataRestore": return UserDataRestore((string)request["uid"]);
            case "getMailList": return GetMailList((string)request["userId"], (int)request["listCount"], (int)request["page"]);
            case "deleteMail": return DeleteMail((string)request["mailId"]);
            case "sendMail": return SendMail((string)request["senderName"], (string)request["reciverId"], (string)request["message"], (string)request["item"]);
        }
        return null;
    }

    // detail: 0 ok (item = the gold), 1 no such coupon, 2 closed, 3 none available (used up, or
    // already redeemed by this user).
    JsonObject ConfirmCoupon(string code, string userId)
    {
        Coupon coupon;
        int detail;
        if (code == null || coupons.TryGetValue(code, out coupon) == false)
            detail = 1;
        else if (coupon.state == "closed")
            detail = 2;
        else if (coupon.state != "open" || redeemed.Contains(code + "|" + userId))
            detail = 3;
        else
        {
            redeemed.Add(code + "|" + userId);
            File.AppendAllLines(DataFile("redeemed.txt"), new[] { code + "|" + userId });
            return new JsonObject { ["detail"] = 0, ["item"] = coupon.gold.ToString() };
        }
        return new JsonObject { ["detail"] = detail, ["item"] = "" };
    }

    JsonObject UserDataBackup(string uid, string data)
    {
        if (string.IsNullOrEmpty(uid) || data == null)
            return new JsonObject { ["success"] = false };
        backups[uid] = data;
        Save("backups.json", backups);
        return new JsonObject { ["success"] = true };
    }

    JsonObject UserDataRestore(string uid)
    {
        string data;
        if (uid == null || backups.TryGetValue(uid, out data) == false)
            return new JsonObject { ["success"] = false, ["detail"] = null };
        return new JsonObject { ["success"] = true, ["detail"] = data };
    }

    // page counts from 1, listCount mails a page.
    JsonObject GetMailList(string userId, int listCount, int page)
    {
        var result = new JsonArray();
        List<Mail> box;
        if (userId != null && mailboxes.TryGetValue(userId, out box))
        {
            foreach (Mail mail in box.Skip((page - 1) * listCount).Take(listCount))
                result.Add(new JsonObject { ["mailId"] = mail.mailId, ["item"] = mail.item });
        }
        return new JsonObject { ["result"] = result };
    }

    JsonObject DeleteMail(string mailId)
    {
        bool found = false;
        foreach (List<Mail> box in mailboxes.Values)
            found |= box.RemoveAll(mail => mail.mailId == mailId) > 0;
        if (found)
            Save("mailboxes.json", mailboxes);
        return new JsonObject { ["success"] = found };
    }

    // The item comes as the JSON of {type, grade, value}; the mailbox keeps its value, the gold
    // the receiver's mail list hands out.
    JsonObject SendMail(string senderName, string reciverId, string message, string item)
    {
        if (string.IsNullOrEmpty(reciverId) || item == null)
            return new JsonObject { ["success"] = false };
        JsonNode itemNode = JsonNode.Parse(item);
        string gold = itemNode is JsonObject ? itemNode["value"].ToString() : itemNode.ToString();

        List<Mail> box;
        if (mailboxes.TryGetValue(reciverId, out box) == false)
        {
            box = new List<Mail>();
            mailboxes[reciverId] = box;
        }
        box.Add(new Mail { mailId = Guid.NewGuid().ToString("N"), senderName = senderName, message = message, item = gold });
        Save("mailboxes.json", mailboxes);
        return new JsonObject { ["success"] = true };
    }

    string DataFile(string name)
    {
        return Path.Combine(dataDir, name);
    }

    void Save<T>(string name, T value)
    {
        File.WriteAllText(DataFile(name), JsonSerializer.Serialize(value));
    }
}
