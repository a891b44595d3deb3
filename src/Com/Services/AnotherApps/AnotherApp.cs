/*
 * Plain data record for one other app, with public string fields.
 */
namespace Assets.Scripts.Com.Services.AnotherApps
{
  public class AnotherApp
  {
    public string app_id;
    public string url;
    public string image;
    public string title;
    public string description;
  }
}
