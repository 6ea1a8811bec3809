/*
 * Data access for the management fee pages. It reads tuition fees, committed amounts, payments and
 * students, and it writes committed amounts, student passwords and the chairman login. Every
 * public method sends parameterized SQL through GetDataSet for reads or ExecuteNonQuery for
 * writes. Both build on CreateCommand, which gives each command its own connection from the
 * configured provider. Two-statement reads return two tables and report through an out string,
 * which stays empty when both tables have rows. CheckPassword and ResetStudentPassword share
 * HashPassword.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using Commons;

namespace NsCAPDAL
{
    public class CAPAdminDAL
    {
        /// <summary>
        /// This is read once, on first use of the type. If "CAPCon" is absent, ProviderName fails
        /// on null, and every later use of the class throws a TypeInitializationException.
        /// </summary>
        private static ConnectionStringSettings conSettings = ConfigurationManager.ConnectionStrings["CAPCon"];
        private static DbProviderFactory factory = DbProviderFactories.GetFactory(conSettings.ProviderName);

        private DbCommand CreateCommand(string sql, params object[] nameValues)
        {
            DbConnection con = factory.CreateConnection();
            con.ConnectionString = conSettings.ConnectionString;
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = (string)nameValues[i];
                param.Value = nameValues[i + 1];
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        /// <summary>
        /// There is one table per result set, so SELECTs joined by ';' fill Tables[0], Tables[1] in
        /// order. Fill opens and closes the connection itself, and the using blocks dispose
        /// everything even when Fill throws.
        /// </summary>
        private DataSet GetDataSet(string sql, params object[] nameValues)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = CreateCommand(sql, nameValues))
            using (cmd.Connection)
            using (DbDataAdapter da = factory.CreateDataAdapter())
            {
                da.SelectCommand = cmd;
                da.Fill(ds);
            }
            return ds;
        }

        private int ExecuteNonQuery(string sql, params object[] nameValues)
        {
            using (DbCommand cmd = CreateCommand(sql, nameValues))
            using (cmd.Connection)
            {
                // ExecuteNonQuery, unlike Fill, needs an open connection. It returns the
                // affected-row count, which ResetStudentPassword checks for zero.
                cmd.Connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        public DataSet GetManagementStudents(int courseId, int branchId, int semesterId, out string desc, char admissionType)
        {
            // The first statement gets the 'Tuition Fee' definition and the second gets the
            // students by roll number. The inner join keeps only students with a vwTuitionFee row.
            // The left join leaves CommitAmount DBNull when nothing is committed.
            DataSet ds = GetDataSet("SELECT ActualAmount, FeeTypeId FROM tblFeeType WHERE FeeName = 'Tuition Fee' AND CourseId = @CourseId AND BranchId = @BranchId AND SemesterId = @SemesterId AND AdmissionType = @AdmissionType;"
                + "SELECT s.StudentId, s.RollNo, s.StudentName, c.CommitAmount FROM tblStudent s JOIN vwTuitionFee t ON t.StudentId = s.StudentId"
                + " LEFT JOIN tblCommitFee c ON c.StudentId = s.StudentId AND c.FeeTypeId = t.FeeTypeId"
                + " WHERE s.CourseId = @CourseId AND s.BranchId = @BranchId AND s.SemesterId = @SemesterId AND s.AdmissionType = @AdmissionType ORDER BY s.RollNo",
                "@CourseId", courseId, "@BranchId", branchId, "@SemesterId", semesterId, "@AdmissionType", admissionType.ToString());
            desc = "";
            // A missing fee definition is reported before an empty student list.
            if (ds.Tables[0].Rows.Count == 0)
            {
                desc = "Tuition fee is not defined for the selected course, branch and semester.";
            }
            else if (ds.Tables[1].Rows.Count == 0)
            {
                desc = "No students found for the selected course, branch, semester and admission type.";
            }
            return ds;
        }

        public string SaveManagementStudentsTutionFee(string strIds, string strAmounts, int feeTypeId)
        {
            string[] ids = strIds.Split(',');
            string[] amounts = strAmounts.Split(',');
            decimal[] values = new decimal[amounts.Length];
            // Every amount is parsed before anything is written. So "100,abc" returns "'abc' is
            // not a valid amount..." and saves no row, not even the first.
            for (int i = 0; i < amounts.Length; i++)
            {
                if (!decimal.TryParse(amounts[i], out values[i]))
                {
                    return "'" + amounts[i] + "' is not a valid amount. Nothing is saved.";
                }
            }
            for (int i = 0; i < ids.Length; i++)
            {
                // ids[i] is paired with values[i]. REPLACE INTO overwrites a row that clashes on a
                // primary or unique key, so saving again changes the stored amount. Each row has
                // its own connection, so earlier rows stay if a later write fails.
                ExecuteNonQuery("REPLACE INTO tblCommitFee (StudentId, FeeTypeId, CommitAmount) VALUES (@StudentId, @FeeTypeId, @CommitAmount)",
                    "@StudentId", ids[i], "@FeeTypeId", feeTypeId, "@CommitAmount", values[i]);
            }
            return "Committed amounts saved successfully.";
        }

        public List<AutoCompleteDataBO> GetFeeType(string studentId, string studentTypeId, string courseId, string branchId, string semesterId, out string errorMsg, char admissionType, string payPeriod)
        {
            // This keeps only fee types whose payments so far fall below the committed amount or,
            // with none committed, the actual amount. For example, a 3000 fee with 1000 paid is
            // listed, and a 200 fee with 200 paid is not (200 < 200 is false).
            DataSet ds = GetDataSet("SELECT f.FeeTypeId, f.FeeName FROM tblFeeType f LEFT JOIN tblCommitFee c ON c.StudentId = @StudentId AND c.FeeTypeId = f.FeeTypeId"
                + " WHERE f.CourseId = @CourseId AND f.BranchId = @BranchId AND f.SemesterId = @SemesterId AND f.AdmissionType = @AdmissionType AND f.StudentTypeId = @StudentTypeId AND f.PayPeriod = @PayPeriod"
                + " AND (SELECT COALESCE(SUM(p.Amount), 0) FROM tblFeePayment p WHERE p.StudentId = @StudentId AND p.FeeTypeId = f.FeeTypeId) < COALESCE(c.CommitAmount, f.ActualAmount) ORDER BY f.FeeName",
                "@StudentId", studentId, "@CourseId", courseId, "@BranchId", branchId, "@SemesterId", semesterId, "@AdmissionType", admissionType.ToString(), "@StudentTypeId", studentTypeId, "@PayPeriod", payPeriod);
            List<AutoCompleteDataBO> feeTypes = new List<AutoCompleteDataBO>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                AutoCompleteDataBO feeType = new AutoCompleteDataBO();
                feeType.DataValue = dr["FeeTypeId"].ToString();
                feeType.DataText = dr["FeeName"].ToString();
                feeTypes.Add(feeType);
            }
            errorMsg = feeTypes.Count == 0 ? "No fee is due from the student for this pay period." : "";
            return feeTypes;
        }

        public DataSet GetMngStudentsPreviousFeePayments(string studentId, string studentTypeId, out string desc, char admissionType)
        {
            // The student must match id, type and admission type, but payments are filtered by
            // student id only. They come newest dop first, then highest TransId.
            DataSet ds = GetDataSet("SELECT StudentName, RollNo FROM tblStudent WHERE StudentId = @StudentId AND StudentTypeId = @StudentTypeId AND AdmissionType = @AdmissionType;"
                + "SELECT f.FeeName, f.ActualAmount AS ActualFee, p.Amount FROM tblFeePayment p JOIN tblFeeType f ON f.FeeTypeId = p.FeeTypeId"
                + " WHERE p.StudentId = @StudentId ORDER BY p.dop DESC, p.TransId DESC",
                "@StudentId", studentId, "@StudentTypeId", studentTypeId, "@AdmissionType", admissionType.ToString());
            desc = "";
            if (ds.Tables[0].Rows.Count == 0)
            {
                desc = "Student not found.";
            }
            else if (ds.Tables[1].Rows.Count == 0)
            {
                // Payments can still fill Tables[1] when Tables[0] is empty; the student message
                // wins.
                desc = "No fees paid for sem I yet.";
            }
            return ds;
        }

        public string GetMngTransactionDetails(int studentId, string transId, string mobno, bool sendsms)
        {
            DataTable dt = GetDataSet("SELECT s.StudentName, s.RollNo, f.FeeName, p.Amount, p.dop, p.TransId FROM tblFeePayment p"
                + " JOIN tblStudent s ON s.StudentId = p.StudentId JOIN tblFeeType f ON f.FeeTypeId = p.FeeTypeId WHERE p.StudentId = @StudentId AND p.TransId = @TransId",
                "@StudentId", studentId, "@TransId", transId).Tables[0];
            // An unknown student and transaction pair returns before the SMS step, so nothing is
            // sent.
            if (dt.Rows.Count == 0)
            {
                return "Transaction not found.";
            }
            DataRow dr = dt.Rows[0];
            StringBuilder sb = new StringBuilder();
            // "#.00" turns 1500 into "1500.00" and 0.5 into ".50". A dop of 2020-03-04 prints as
            // "04-03-2020".
            sb.Append(dr["StudentName"] + " (" + dr["RollNo"] + ") paid Rs." + Convert.ToDecimal(dr["Amount"]).ToString("#.00"));
            sb.Append(" towards " + dr["FeeName"] + " on " + Convert.ToDateTime(dr["dop"]).ToString("dd-MM-yyyy") + ". Transaction Id: " + dr["TransId"]);
            if (sendsms)
            {
                SmsGateway.Sms.Send(mobno, sb.ToString());
            }
            return sb.ToString();
        }

        public DataSet GetStudentDetails(int studentId)
        {
            DataSet ds = GetDataSet("SELECT StudentName, RollNo FROM tblStudent WHERE StudentId = @StudentId", "@StudentId", studentId);
            if (ds.Tables[0].Rows.Count == 0)
            {
                // With no such student, the DataSet has no tables at all, so callers must check
                // Tables.Count before reading Tables[0].
                ds.Tables.Clear();
            }
            return ds;
        }

        public bool CheckPassword(string studentId, string pwd)
        {
            DataTable dt = GetDataSet("SELECT Password FROM tblStudent WHERE StudentId = @StudentId", "@StudentId", studentId).Tables[0];
            // A missing row or a NULL password gives "", so the check below fails without hashing.
            string stored = dt.Rows.Count > 0 ? dt.Rows[0]["Password"].ToString() : "";
            // 16 salt bytes encode to 24 base64 characters, so ':' must sit at index 24. The
            // password is rehashed with that salt and the whole "salt:hash" is compared.
            return stored.IndexOf(':') == 24 && HashPassword(pwd, Convert.FromBase64String(stored.Substring(0, 24))) == stored;
        }

        public string ResetStudentPassword(string studentId)
        {
            DataTable dt = GetDataSet("SELECT RollNo FROM tblStudent WHERE StudentId = @StudentId", "@StudentId", studentId).Tables[0];
            // The roll number becomes the new password. The || skips the UPDATE when no row was
            // found, and zero updated rows gives the same message.
            if (dt.Rows.Count == 0 || ExecuteNonQuery("UPDATE tblStudent SET Password = @Password WHERE StudentId = @StudentId",
                "@StudentId", studentId, "@Password", HashPassword(dt.Rows[0]["RollNo"].ToString(), null)) == 0)
            {
                return "Student not found.";
            }
            return "Password has been reset to the student's roll number.";
        }

        // Student passwords are stored as "salt:hash", both base64: PBKDF2 (SHA-256) of the password with a 16-byte salt, new where none is given.
        private static string HashPassword(string pwd, byte[] salt)
        {
            // A fresh salt on each reset stores a different string even for the same roll number.
            if (salt == null)
            {
                salt = new byte[16];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(salt);
                }
            }
            // CheckPassword recomputes with these iterations, this algorithm and the 32-byte
            // length. Changing any of them makes every stored password fail.
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(pwd, salt, 10000, HashAlgorithmName.SHA256))
            {
                // 32 hash bytes give 44 base64 characters, so the result is 24 + 1 + 44 = 69
                // characters.
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(kdf.GetBytes(32));
            }
        }

        public DataTable GetChairmanCredentials()
        {
            return GetDataSet("SELECT LoginId, LoginPwd FROM tblChairmanLogin").Tables[0];
        }

        public string UpdateChairmanCredentials(string loginId, string pwd)
        {
            // The password is stored exactly as passed in. With Id as the key, this keeps a single
            // row at Id 1.
            ExecuteNonQuery("REPLACE INTO tblChairmanLogin (Id, LoginId, LoginPwd) VALUES (1, @LoginId, @LoginPwd)", "@LoginId", loginId, "@LoginPwd", pwd);
            return "Chairman credentials updated successfully.";
        }
    }
}
