using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One user's browser on the running site: it keeps the cookies and posts back the form of the page last shown.
public class Browser
{
    static readonly string Url = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080";
    /// <summary>
    /// The cookie container keeps the session cookie, so the server session lasts across this
    /// Browser's requests.
    /// </summary>
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Url) };
    public string Html = "";
    public HttpStatusCode Status;

    public Browser(string page) => Get(page);

    public string Get(string page) => Send(new HttpRequestMessage(HttpMethod.Get, "/Mgmt/" + page));

    // Posts the form with the fields named (by their own id, e.g. "txtFromDate" or "cbs$ddlCourse") set to the values that follow them.
    public string Post(string page, params string[] nameValues)
    {
        var form = new Dictionary<string, string>();
        // Hidden inputs such as __VIEWSTATE are posted back. Submit and button inputs are left
        // out, so only a button named in nameValues counts as clicked.
        foreach (Match m in Regex.Matches(Html, "<input[^>]*>"))
        {
            string Attr(string a) => Regex.Match(m.Value, a + "=\"([^\"]*)\"").Groups[1].Value;
            if (Attr("name") != "" && Attr("type") != "submit" && Attr("type") != "button")
                form[Attr("name")] = WebUtility.HtmlDecode(Attr("value"));
        }
        foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            var selected = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            form[m.Groups[1].Value] = (selected.Success ? selected : Regex.Match(m.Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
        }
        for (int i = 0; i < nameValues.Length; i += 2)
        {
            // A short name matches a field whose name ends in "$" followed by it. A name not on
            // the form gets the placeholder prefix, so "btnShow" becomes
            // "ctl00$CapPlaceHolder$btnShow".
            var name = form.Keys.FirstOrDefault(k => k == nameValues[i] || k.EndsWith("$" + nameValues[i])) ?? "ctl00$CapPlaceHolder$" + nameValues[i];
            form[name] = nameValues[i + 1];
        }
        return Send(new HttpRequestMessage(HttpMethod.Post, "/Mgmt/" + page) { Content = new FormUrlEncodedContent(form) });
    }

    string Send(HttpRequestMessage request)
    {
        var response = http.Send(request);
        Status = response.StatusCode;
        // Html is replaced on every response, so the next Post sends that page's form.
        return Html = response.Content.ReadAsStringAsync().Result;
    }

    // Calls Class.Method through the Ajax proxy of the page last shown and returns the value it answers.
    public JsonElement Ajax(string cls, string method, params object[] args)
    {
        // The URL is read from the proxy script the page wrote, so the page must register this
        // class and method.
        var url = Regex.Match(Html, cls + @" = \{[\s\S]*?" + method + @": function \(\) \{ return AjaxCall\('([^']+)'").Groups[1].Value;
        Assert.NotEqual("", url);
        var answer = http.PostAsync(url, new StringContent(JsonSerializer.Serialize(args))).Result.Content.ReadAsStringAsync().Result;
        var result = JsonDocument.Parse(answer).RootElement;
        Assert.Equal(JsonValueKind.Null, result.GetProperty("error").ValueKind);
        return result.GetProperty("value");
    }
}

// The site's database: each test inserts its own rows, with ids from 9000 on, removed when the tests start.
public static class Db
{
    /// <summary>
    /// Runs once, before the first use of Db, and clears the rows left by an earlier run.
    /// </summary>
    static Db()
    {
        foreach (var t in new[] { "Student", "FeeType", "Course", "Branch", "Semester" })
            Exec($"DELETE FROM tbl{t} WHERE {t}Id >= 9000");
        Exec("DELETE FROM tblCommitFee WHERE StudentId >= 9000; DELETE FROM tblFeePayment WHERE StudentId >= 9000; DELETE FROM tblLogin WHERE LoginName LIKE 'test%'");
    }

    public static object Exec(string sql)
    {
        // Each call opens a new connection, so LAST_INSERT_ID must be read in the same call as its
        // insert. COUNT(*) comes back as a long.
        using var con = new MySqlConnection("Server=localhost;Database=CAP;User ID=cap;Password=cap");
        con.Open();
        return new MySqlCommand(sql, con).ExecuteScalar();
    }

    // Course, branch and semester n, with tuition fee n of that amount for management students, and those of its management students
    // (roll number R{id}, name Student{id}, no password).
    public static void Course(int n, int tuitionFee, params int[] students)
    {
        // The tuition fee type id is also n. VALUES must follow the tables' column order.
        Exec($"INSERT INTO tblCourse VALUES ({n}, 'Course{n}'); INSERT INTO tblBranch VALUES ({n}, 'Branch{n}'); INSERT INTO tblSemester VALUES ({n}, 'Sem{n}');"
            + $"INSERT INTO tblFeeType VALUES ({n}, 'Tuition Fee', {n}, {n}, {n}, 'M', 1, 'Year', {tuitionFee})");
        foreach (var id in students)
            Exec($"INSERT INTO tblStudent VALUES ({id}, 'R{id}', 'Student{id}', {n}, {n}, {n}, 'M', 1, NULL)");
    }
}
