/*
 * Serializable root of the app cache; the constructor sets an empty array, so a new instance holds
 * no null list.
 */
namespace Assets.Scripts.Com.Services.AnotherApps
{
    public class AnotherApps
    {
        public AnotherApp[] Apps;

        public AnotherApps(){
            Apps = new AnotherApp[0];
        }

    }
}
