using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Web.Script.Serialization;

public sealed class WebApiReader {
  // Fetches url and returns the field key of the JSON object it answers, as a string.
  public string ReadValue(string url, string key) {
    string json;
    using (WebClient client = new WebClient()) {
      json = client.DownloadString(url);
    }
    Dictionary<string, object> fields = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(json);
    return System.Convert.ToString(fields[key], CultureInfo.InvariantCulture);
  }
}
