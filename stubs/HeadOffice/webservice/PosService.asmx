<%-- 总部模拟服务（head-office stand-in）：POS 业务服务 --%>
<%@ WebService Language="C#" Class="HeadOffice.PosService, HeadOffice" %>
