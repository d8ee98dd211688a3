function Navigate(url) { window.open(url); }
function NavigatePopup(url) { window.open(url); }
function GetRadWindow() {
  return { close: function () { window.close(); }, Caller: { Refresh: function () { if (window.opener) window.opener.location.reload(); } } };
}
function InitializeClient() {}
function RegisterClientValidateScript() {}
function AdjustFileUploader() {}
function OnMaskBlur() {}
