/*
 * Drives the site over HTTP as a test browser. Get loads a page and remembers its address, and
 * Post sends that page's form back to the same address, so Post must follow a Get. Each instance
 * has its own cookie container and so its own server session. The latest response body sits in
 * Html, where tests read it and the next Post takes its fields from it. Loading the class first
 * seeds the database with the tests' rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

// A browser for the site that start.sh serves: keeps the session cookie and posts forms back.
public class Browser
{
    /// <summary>
    /// Four folders up from the test build output; the paths below take this as the repository
    /// root.
    /// </summary>
    public static readonly string Repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
    private static readonly string Site = Environment.GetEnvironmentVariable("SITE") ?? "http://127.0.0.1:8080/";

    static Browser()
    {
        // The tests' own statements and rows.
        Process sqlite = Process.Start(new ProcessStartInfo("sqlite3", Repo + "src/App_Data/lookup.db") { RedirectStandardInput = true });
        sqlite.StandardInput.Write(File.ReadAllText(Repo + "tests/data.sql"));
        sqlite.StandardInput.Close();
        sqlite.WaitForExit();
    }

    private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() })
    { BaseAddress = new Uri(Site), Timeout = TimeSpan.FromMinutes(5) };
    private string url;
    public string Html;

    public Browser(string agent = "Mozilla/5.0")
    {
        client.DefaultRequestHeaders.Add("User-Agent", agent);
    }

    public string Get(string url)
    {
        this.url = url;
        return Html = client.GetStringAsync(url).Result;
    }

    // Posts the form as it stands (hidden and text fields, checked boxes), with the event and fields given.
    public string Post(string target, string argument = "", params string[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input ([^>]*)>"))
        {
            // Only double-quoted attributes are read, and values are HTML-decoded, so hidden state
            // goes back as the server wrote it.
            Dictionary<string, string> a = Regex.Matches(input.Groups[1].Value, "(\\w+)=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            if (a.ContainsKey("name") && (a["type"] == "hidden" || a["type"] == "text" || a["type"] == "checkbox" && a.ContainsKey("checked")))
                form[a["name"]] = a.GetValueOrDefault("value", a["type"] == "checkbox" ? "on" : "");
        }
        form["__EVENTTARGET"] = target;
        form["__EVENTARGUMENT"] = argument;
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Fields come as name, value pairs; a null value drops a field the form carried.
            if (fields[i + 1] == null) form.Remove(fields[i]); else form[fields[i]] = fields[i + 1];
        }
        HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        return Html = response.EnsureSuccessStatusCode().Content.ReadAsStringAsync().Result;
    }

    // The name of the n-th input whose tag matches the pattern.
    public string Name(string pattern, int n = 0)
    {
        // For example, Name("uchk_Pilih", 2) gives the name of the third input tag that contains
        // that text.
        return Regex.Matches(Html, "<input[^>]*" + pattern + "[^>]*>")[n].Value.Split("name=\"")[1].Split('"')[0];
    }
}
