<%-- 总部模拟服务（head-office stand-in）：数据下传服务 --%>
<%@ WebService Language="C#" Class="HeadOffice.DownloadService, HeadOffice" %>
