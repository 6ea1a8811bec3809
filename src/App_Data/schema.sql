-- The CAP database of the Mgmt module, on MariaDB standing in for SQL Server.
CREATE TABLE tblLogin (UserId INT AUTO_INCREMENT PRIMARY KEY, LoginName VARCHAR(50) NOT NULL, PassWord VARCHAR(50) NOT NULL);
INSERT INTO tblLogin (LoginName, PassWord) VALUES ('admin', 'admin');
CREATE TABLE tblChairmanLogin (Id INT PRIMARY KEY, LoginId VARCHAR(50) NOT NULL, LoginPwd VARCHAR(200) NOT NULL);
CREATE TABLE tblCourse (CourseId INT PRIMARY KEY, CourseName VARCHAR(50) NOT NULL);
CREATE TABLE tblBranch (BranchId INT PRIMARY KEY, BranchName VARCHAR(50) NOT NULL);
CREATE TABLE tblSemester (SemesterId INT PRIMARY KEY, SemesterName VARCHAR(20) NOT NULL);
-- AdmissionType 'M': management students.
CREATE TABLE tblStudent (StudentId INT PRIMARY KEY, RollNo VARCHAR(20) NOT NULL, StudentName VARCHAR(100) NOT NULL,
    CourseId INT NOT NULL, BranchId INT NOT NULL, SemesterId INT NOT NULL, AdmissionType CHAR(1) NOT NULL,
    StudentTypeId INT NOT NULL DEFAULT 1, Password VARCHAR(100));
CREATE TABLE tblFeeType (FeeTypeId INT PRIMARY KEY, FeeName VARCHAR(50) NOT NULL, CourseId INT NOT NULL, BranchId INT NOT NULL,
    SemesterId INT NOT NULL, AdmissionType CHAR(1) NOT NULL, StudentTypeId INT NOT NULL DEFAULT 1, PayPeriod VARCHAR(20) NOT NULL DEFAULT 'Year',
    ActualAmount DECIMAL(12,2) NOT NULL);
CREATE TABLE tblCommitFee (StudentId INT NOT NULL, FeeTypeId INT NOT NULL, CommitAmount DECIMAL(12,2) NOT NULL, PRIMARY KEY (StudentId, FeeTypeId));
CREATE TABLE tblFeePayment (TransId INT AUTO_INCREMENT PRIMARY KEY, StudentId INT NOT NULL, FeeTypeId INT NOT NULL,
    Amount DECIMAL(12,2) NOT NULL, dop DATE NOT NULL);

-- Each student's tuition fee: the fee named 'Tuition Fee' of the student's course, branch, semester and admission type.
CREATE VIEW vwTuitionFee AS SELECT s.StudentId, f.FeeTypeId, f.ActualAmount FROM tblStudent s JOIN tblFeeType f
    ON f.FeeName = 'Tuition Fee' AND f.CourseId = s.CourseId AND f.BranchId = s.BranchId AND f.SemesterId = s.SemesterId AND f.AdmissionType = s.AdmissionType;

CREATE PROCEDURE uspGetMngStudentsPayments(fromDate DATE, toDate DATE)
    SELECT s.RollNo, s.StudentName, b.BranchName AS Branch, m.SemesterName AS Semester, p.Amount, p.dop
    FROM tblFeePayment p JOIN tblStudent s ON s.StudentId = p.StudentId
    JOIN tblBranch b ON b.BranchId = s.BranchId JOIN tblSemester m ON m.SemesterId = s.SemesterId
    WHERE s.AdmissionType = 'M' AND p.dop BETWEEN fromDate AND toDate ORDER BY p.dop, s.RollNo;

CREATE PROCEDURE uspGetMngStudentsFees(CourseId INT, BranchId INT, SemesterId INT)
    SELECT s.StudentId, s.RollNo, s.StudentName, COALESCE(c.CommitAmount, t.ActualAmount) AS CommitAmount,
        (SELECT COALESCE(SUM(p.Amount), 0) FROM tblFeePayment p WHERE p.StudentId = s.StudentId AND p.FeeTypeId = t.FeeTypeId) AS AmountPaid
    FROM tblStudent s JOIN vwTuitionFee t ON t.StudentId = s.StudentId
    LEFT JOIN tblCommitFee c ON c.StudentId = s.StudentId AND c.FeeTypeId = t.FeeTypeId
    WHERE s.AdmissionType = 'M' AND s.CourseId = CourseId AND s.BranchId = BranchId AND s.SemesterId = SemesterId ORDER BY s.RollNo;

CREATE PROCEDURE uspPayMngStudentFee(StudentId INT, Amount DECIMAL(12,2))
    INSERT INTO tblFeePayment (StudentId, FeeTypeId, Amount, dop)
    SELECT t.StudentId, t.FeeTypeId, Amount, CURDATE() FROM vwTuitionFee t WHERE t.StudentId = StudentId;
