<%@ Application Language="C#" %>
<script runat="server">
// Mono 6.8 at times leaves the abort of Response.End requested when the page's code catches it (the downloads do);
// the thread then fails a later request with "Unable to reset abort". Clear it once the request is done.
protected void Application_EndRequest(object sender, EventArgs e)
{
    if ((System.Threading.Thread.CurrentThread.ThreadState & System.Threading.ThreadState.AbortRequested) != 0)
        System.Threading.Thread.ResetAbort();
}
</script>
