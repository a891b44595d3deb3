using System;

namespace Assets.Scripts.Com
{
    /// <summary>
    /// Data that tells its owner when its values change (BatterySystemData: the owner saves it).
    /// </summary>
    public interface INotifier
    {
        event Action OnValuesChanged;
    }
}
