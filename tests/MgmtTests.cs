/*
 * End-to-end tests that seed rows through Db and then drive the running management pages through
 * Browser, which posts forms and calls Ajax proxies. Each test uses its own id block, such as
 * course 9100 with students 9101 and 9102, so its rows stay out of other tests' course filters.
 * The classes cover the payment report, committed tuition amounts, fee payments and their Ajax
 * helpers, and the management and chairman logins. Tests run one at a time, because they share the
 * SMS log file and the chairman login row.
 */
using System.Net;
using Xunit;

public class PaymentsReportTests
{
    const string Page = "MngStudentsFeesPaymentReport.aspx";

    [Fact]
    public void Show_lists_the_payments_in_range_with_their_total_and_nothing_without_a_date()
    {
        Db.Course(9100, 50000, 9101, 9102);
        // The 999 payment falls the day after the range, so only 100 + 250.5 = 350.50 should
        // count.
        Db.Exec("INSERT INTO tblFeePayment (StudentId, FeeTypeId, Amount, dop) VALUES (9101, 9100, 100, '1999-01-10'), (9102, 9100, 250.5, '1999-01-31'), (9102, 9100, 999, '1999-02-01')");
        var b = new Browser(Page);
        var html = b.Post(Page, "txtFromDate", "1999-01-01", "txtToDate", "1999-01-31", "btnShow", "Show");
        // A row holds roll number, name, branch, semester, the right-aligned amount and the date
        // as month/day/year, so 1999-01-10 becomes 01/10/1999.
        Assert.Contains("<td>R9101</td><td>Student9101</td><td>Branch9100</td><td>Sem9100</td><td align=\"right\">100.00</td><td>01/10/1999", html);
        Assert.Contains(">250.50<", html);
        Assert.DoesNotContain("999.00", html);
        Assert.Contains(">350.50<", html);
        // With no from date, the page must still answer 200 and list no payments.
        b.Post(Page, "txtFromDate", "", "txtToDate", "1999-01-31", "btnShow", "Show");
        Assert.Equal(HttpStatusCode.OK, b.Status);
        Assert.DoesNotContain("R9101", b.Html);
    }
}

public class CommittedFeeTests
{
    const string Cls = "Feepayments_managementstudents", Page = Cls + ".aspx";

    [Fact]
    public void Show_lists_each_student_with_the_committed_or_the_actual_amount()
    {
        Db.Course(9200, 50000, 9201, 9202);
        Db.Exec("INSERT INTO tblCommitFee VALUES (9201, 9200, 45000)");
        // ShowStudents takes course, branch, semester and admission type, and it answers an HTML
        // string.
        var html = new Browser(Page).Ajax(Cls, "ShowStudents", 9200, 9200, 9200, "M").GetString();
        Assert.Contains("Act.Amount</b></td><td style='width:1%'>:</td><td align='left'>50000.00", html);
        // 9201 shows its committed 45000. 9202 has no commitment and falls back to the 50000
        // actual fee, in roll-number order.
        Assert.Matches("R9201.*value='45000.00'.*R9202.*value='50000.00'", html);
    }

    [Fact]
    public void Save_stores_the_amounts_that_show_again()
    {
        Db.Course(9210, 50000, 9211, 9212);
        Db.Exec("INSERT INTO tblCommitFee VALUES (9211, 9210, 45000)");
        var b = new Browser(Page);
        // The arguments are the ids, the amounts and the tuition fee type 9210. 9211's earlier
        // 45000 becomes 40000, and "42000" shows back as 42000.00.
        Assert.Contains("saved", b.Ajax(Cls, "SaveTutionFee", "9211,9212", "40000.00,42000", "9210").GetString());
        Assert.Matches("R9211.*value='40000.00'.*R9212.*value='42000.00'", b.Ajax(Cls, "ShowStudents", 9210, 9210, 9210, "M").GetString());
    }

    [Fact]
    public void No_students_or_an_amount_that_is_no_number_get_a_message()
    {
        Db.Course(9220, 50000);
        var b = new Browser(Page);
        var html = b.Ajax(Cls, "ShowStudents", 9220, 9220, 9220, "M").GetString();
        Assert.Contains("No students found", html);
        // No student table markup is rendered.
        Assert.DoesNotContain("tblStudents", html);
        Assert.Contains("not a valid amount", b.Ajax(Cls, "SaveTutionFee", "9221,9222", "100,abc", "9220").GetString());
        // One bad amount in "100,abc" stops the whole save, so even the valid 100 for 9221 is not
        // stored.
        Assert.Equal(0L, Db.Exec("SELECT COUNT(*) FROM tblCommitFee WHERE StudentId = 9221"));
    }
}

public class FeePaymentTests
{
    const string Page = "MngStudentsFeesPayment.aspx";

    /// <summary>
    /// Opens the payment page and shows course, branch and semester n through the control named
    /// cbs.
    /// </summary>
    static Browser Show(int n)
    {
        var b = new Browser(Page);
        b.Post(Page, "cbs$ddlCourse", $"{n}", "cbs$ddlBranch", $"{n}", "cbs$ddlSemester", $"{n}", "btnShow", "Show");
        return b;
    }

    /// <summary>
    /// Grid data row r posts its text box as ctl0{r+2}, so row 1 is ctl03, which fits rows 0 to 7.
    /// The event target and "Update$row" raise the grid's update for that row.
    /// </summary>
    static string Pay(Browser b, int row, string amount) => b.Post(Page, $"gvMngStudentFee$ctl0{row + 2}$txtFeePaidNow", amount,
        "__EVENTTARGET", "ctl00$CapPlaceHolder$gvMngStudentFee", "__EVENTARGUMENT", $"Update${row}");

    [Fact]
    public void A_payment_is_recorded_and_shown_in_the_grid_totals_and_report()
    {
        Db.Course(9300, 10000, 9301, 9302);
        // 9301 has 8000 committed, and 9302 has none, so it owes the 10000 actual fee.
        Db.Exec("INSERT INTO tblCommitFee VALUES (9301, 9300, 8000)");
        var b = Show(9300);
        Assert.Contains("R9301</td><td>Student9301</td><td align=\"right\">8000.00</td><td align=\"right\">0.00<", b.Html);
        // The committed total is 8000 + 10000 = 18,000.00.
        Assert.Contains(">18,000.00<", b.Html);
        Pay(b, 1, "2500");
        // Row 1 (9302) pays 2500 and then 500, which adds up to 3000.00 paid.
        Assert.Contains("R9302</td><td>Student9302</td><td align=\"right\">10000.00</td><td align=\"right\">3000.00<", Pay(b, 1, "500"));
        Assert.Contains(">3,000.00<", b.Html);
        var today = DateTime.Now.ToString("yyyy-MM-dd");
        var report = new Browser("MngStudentsFeesPaymentReport.aspx");
        report.Post("MngStudentsFeesPaymentReport.aspx", "txtFromDate", today, "txtToDate", today, "btnShow", "Show");
        // Today's report must hold the 2500 payment just made, so the payment has to be dated
        // today.
        Assert.Contains("R9302</td><td>Student9302</td><td>Branch9300</td><td>Sem9300</td><td align=\"right\">2500.00<", report.Html);
    }

    [Fact]
    public void Empty_non_positive_or_too_large_amounts_are_refused()
    {
        Db.Course(9310, 10000, 9311);
        var b = Show(9310);
        Assert.Contains("feePaidNow is empty", Pay(b, 0, ""));
        Assert.Contains("feePaidNow cannot be <=0", Pay(b, 0, "0"));
        // With nothing committed, the limit is the 10000 actual fee, which 10000.01 exceeds by
        // 0.01.
        Assert.Contains("cannot exceed feeCommitted", Pay(b, 0, "10000.01"));
        Assert.Equal(0L, Db.Exec("SELECT COUNT(*) FROM tblFeePayment WHERE StudentId = 9311"));
    }
}

public class FeePaymentAjaxTests
{
    const string Cls = "MngStudentsFeesPayment", Page = Cls + ".aspx";
    /// <summary>
    /// This is the file SmsGateway.Sms.Send appends to under App_Data, reached four levels up from
    /// the test output folder.
    /// </summary>
    static readonly string SmsFile = Path.Combine(AppContext.BaseDirectory, "../../../../src/App_Data/sms.txt");

    [Fact]
    public void GetFeeType_lists_the_fees_still_owed()
    {
        Db.Course(9400, 10000, 9401);
        // Bus Fee (3000, 1000 paid) is still owed, and Lab Fee (200, 200 paid) is settled.
        Db.Exec("INSERT INTO tblFeeType VALUES (9402, 'Bus Fee', 9400, 9400, 9400, 'M', 1, 'Year', 3000), (9403, 'Lab Fee', 9400, 9400, 9400, 'M', 1, 'Year', 200);"
            + "INSERT INTO tblFeePayment (StudentId, FeeTypeId, Amount, dop) VALUES (9401, 9403, 200, '2020-01-01'), (9401, 9402, 1000, '2020-01-01')");
        var b = new Browser(Page);
        // The arguments are student, student type, course, branch, semester, admission type and
        // pay period. The options sort by name.
        var select = b.Ajax(Cls, "GetFeeType", "9401", "1", "9400", "9400", "9400", "M", "Year").GetString();
        Assert.Contains("<option value='9402'>Bus Fee</option><option value='9400'>Tuition Fee</option></select>", select);
        Assert.DoesNotContain("Lab Fee", select);
        // Every seeded fee type has pay period 'Year', so 'Month' finds none and the answer is
        // "0".
        Assert.Equal("0", b.Ajax(Cls, "GetFeeType", "9401", "1", "9400", "9400", "9400", "M", "Month").GetString());
    }

    [Fact]
    public void GetPreviousFeePayments_sums_up_the_last_payment()
    {
        Db.Course(9410, 10000, 9411, 9412);
        Db.Exec("INSERT INTO tblFeePayment (StudentId, FeeTypeId, Amount, dop) VALUES (9411, 9410, 1000, '2020-01-01'), (9411, 9410, 2500, '2020-02-01')");
        var b = new Browser(Page);
        // Expects the tuition fee, its 10000.00 actual amount, the newer 2500.00 payment and
        // 7500.00, which is 10000 less 2500.
        Assert.Matches("Student9411 - R9411.*>Tuition Fee<.*>10000.00<.*>2500.00<.*>7500.00<", b.Ajax(Cls, "GetPreviousFeePayments", "9411", "1", "M").GetString());
        Assert.Matches("Student9412 - R9412.*>0.00<.*>0.00<", b.Ajax(Cls, "GetPreviousFeePayments", "9412", "1", "M").GetString());
    }

    [Fact]
    public void GetMngTransactionDetails_describes_the_payment_and_sends_it_by_sms()
    {
        Db.Course(9420, 10000, 9421);
        // ExecuteScalar returns the SELECT's LAST_INSERT_ID, which is the TransId of the new
        // payment.
        var transId = Db.Exec("INSERT INTO tblFeePayment (StudentId, FeeTypeId, Amount, dop) VALUES (9421, 9420, 1500, '2020-03-04'); SELECT LAST_INSERT_ID()");
        var text = new Browser(Page).Ajax(Cls, "GetMngTransactionDetails", 9421, $"{transId}", "9000000001", true).GetString();
        Assert.Equal($"Student9421 (R9421) paid Rs.1500.00 towards Tuition Fee on 04-03-2020. Transaction Id: {transId}", text);
        // The SMS log's last line is the number, a tab and the same text.
        Assert.Equal("9000000001\t" + text, File.ReadLines(SmsFile).Last());
    }

    [Fact]
    public void GetStudentInfo_gives_name_and_roll_number()
    {
        Db.Course(9430, 10000, 9431);
        Assert.Equal("Student9431-R9431", new Browser(Page).Ajax(Cls, "GetStudentInfo", 9431).GetString());
    }

    [Fact]
    public void MatchOldPassword_is_true_for_the_password_only()
    {
        Db.Course(9440, 10000, 9441);
        var b = new Browser(Page);
        // The reset makes the roll number R9441 the password before it is checked.
        b.Ajax(Cls, "ResetStudentPassword", "9441");
        Assert.True(b.Ajax(Cls, "MatchOldPassword", "9441", "R9441").GetBoolean());
        Assert.False(b.Ajax(Cls, "MatchOldPassword", "9441", "pw").GetBoolean());
    }

    [Fact]
    public void ResetStudentPassword_sets_it_to_the_roll_number_stored_hashed()
    {
        Db.Course(9450, 10000, 9451);
        var b = new Browser(Page);
        Assert.Contains("reset", b.Ajax(Cls, "ResetStudentPassword", "9451").GetString());
        Assert.True(b.Ajax(Cls, "MatchOldPassword", "9451", "R9451").GetBoolean());
        // The stored Password must differ from the plain roll number.
        Assert.NotEqual("R9451", Db.Exec("SELECT Password FROM tblStudent WHERE StudentId = 9451"));
    }

    [Fact]
    public void Unknown_students_and_transactions_get_their_answer()
    {
        var b = new Browser(Page);
        // An unknown student answers "0", not an error.
        Assert.Equal("0", b.Ajax(Cls, "GetStudentInfo", 9499).GetString());
        Assert.Contains(">Student not found.<", b.Ajax(Cls, "GetPreviousFeePayments", "9499", "1", "M").GetString());
        // The SMS file is read before and after, so a transaction that is not found must send
        // nothing even with sendsms true.
        var sent = File.Exists(SmsFile) ? File.ReadAllText(SmsFile) : "";
        Assert.Equal("Transaction not found.", b.Ajax(Cls, "GetMngTransactionDetails", 9499, "0", "9000000001", true).GetString());
        Assert.Equal(sent, File.Exists(SmsFile) ? File.ReadAllText(SmsFile) : "");
    }
}

public class LoginTests
{
    // Logs in with the password given; with create, the login name is first added with password "old".
    static Browser Login(string name, string password, bool create = false)
    {
        // The names start with "test", and Db's static constructor deletes those names when the
        // tests begin.
        if (create)
            Db.Exec($"INSERT INTO tblLogin (LoginName, PassWord) VALUES ('{name}', 'old')");
        var b = new Browser("DefaultMgmt.aspx");
        b.Post("DefaultMgmt.aspx", "txtLoginName", name, "txtPassword", password, "btnLogin", "Login");
        return b;
    }

    [Fact]
    public void Login_opens_the_session()
    {
        var b = Login("test-login", "old", true);
        // lnkOut in the answer marks a logged-in page.
        Assert.Contains("lnkOut", b.Html);
        b.Get("updatelogin.aspx");
        Assert.Equal(HttpStatusCode.OK, b.Status);
    }

    [Fact]
    public void Logout_clears_the_session()
    {
        var b = Login("test-logout", "old", true);
        // Posting lnkOut as the event target fires the logout link.
        b.Post("mgmtaccount.aspx", "__EVENTTARGET", "lnkOut");
        Assert.Contains("Management Login", b.Html);
        b.Get("updatelogin.aspx");
        // Without the session, updatelogin.aspx now fails with 500.
        Assert.Equal(HttpStatusCode.InternalServerError, b.Status);
    }

    [Fact]
    public void Chairman_credentials_are_stored_encrypted_and_shown_again()
    {
        var b = Login("test-chairman", "old", true);
        b.Get("updatelogin.aspx");
        Assert.Contains("updated", b.Ajax("Mgmt_updatelogin", "UpdateCredentials", "chairman9", "s3cret").GetString());
        // LoginPwd must hold a fixed base64 text, not the plain password, yet the page below shows
        // the plain password again.
        Assert.Equal("czNjcmV0", Db.Exec("SELECT LoginPwd FROM tblChairmanLogin"));
        b.Get("updatelogin.aspx");
        Assert.Contains("value=\"chairman9\"", b.Html);
        Assert.Contains("value=\"s3cret\"", b.Html);
    }

    [Fact]
    public void Change_of_password_stores_the_new_one()
    {
        var b = Login("test-change", "old", true);
        b.Get("updatelogin.aspx");
        // Changes the password from "old" to "new" on the update page; afterwards only "new" logs
        // in.
        Assert.Contains("Successfully Updated", b.Post("updatelogin.aspx", "txtOldPassword", "old", "txtNewPwd", "new", "Button1", "Change"));
        Assert.Contains("Invalid login name or password", Login("test-change", "old").Html);
        Assert.Contains("lnkOut", Login("test-change", "new").Html);
    }

    [Fact]
    public void Wrong_passwords_are_refused()
    {
        Assert.Contains("Invalid login name or password", Login("test-wrong", "bad", true).Html);
        var b = Login("test-wrong", "old");
        b.Get("updatelogin.aspx");
        // A wrong old password is refused, and the stored password stays "old".
        Assert.Contains("Old password is not matching", b.Post("updatelogin.aspx", "txtOldPassword", "bad", "txtNewPwd", "new", "Button1", "Change"));
        Assert.Equal("old", Db.Exec("SELECT PassWord FROM tblLogin WHERE LoginName = 'test-wrong'"));
    }
}
