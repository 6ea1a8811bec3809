<%@ Page Language="C#" MasterPageFile="~/CAPMaster.master" AutoEventWireup="true" CodeBehind="Feepayments_managementstudents.aspx.cs" Inherits="Feepayments_managementstudents" %>
<%@ Register Src="~/CourseBranchSemester.ascx" TagName="CourseBranchSemester" TagPrefix="uc1" %>

<asp:Content ID="Content1" ContentPlaceHolderID="CapPlaceHolder" runat="Server">
    <script type="text/javascript">
        function _selected(id) {
            return document.getElementById('<%= CourseBranchSemester1.ClientID %>_' + id).value;
        }

        function _onBodyLoad() {
            _onCancelClick();
        }

        function _onShowClick() {
            var res = Feepayments_managementstudents.ShowStudents(_selected('ddlCourse'), _selected('ddlBranch'), _selected('ddlSemester'), document.getElementById('ddlAdmissionType').value);
            document.getElementById('divStudents').innerHTML = res.error || res.value;
            ResizeIFrame();
        }

        function _onSaveClick() {
            var rows = document.getElementById('tblStudents').rows, ids = [], amounts = [];
            for (var i = 1; i < rows.length - 1; i++) {
                ids.push(rows[i].cells[1].innerHTML);
                amounts.push(document.getElementById('txt' + i).value);
            }
            var res = Feepayments_managementstudents.SaveTutionFee(ids.join(','), amounts.join(','), document.getElementById('spnFeeId').innerHTML);
            document.getElementById('spnMessage').innerHTML = res.error || res.value;
        }

        function _onCancelClick() {
            document.getElementById('divStudents').innerHTML = '';
            document.getElementById('spnMessage').innerHTML = '';
        }
    </script>
    <uc1:CourseBranchSemester ID="CourseBranchSemester1" runat="server" />
    Admission Type
    <select id="ddlAdmissionType" onchange="_onCancelClick()">
        <option value="M">Management</option>
        <option value="C">Convener</option>
    </select>
    <input type="button" value="Show" class="buttonStyle" onclick="_onShowClick()" />
    <span id="spnMessage" class="style24"></span>
    <div id="divStudents"></div>
</asp:Content>
