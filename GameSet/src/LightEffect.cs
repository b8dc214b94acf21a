namespace GameSet
{
    /// <summary>
    /// Style numbers as stored in the registry and compared in the lighting code (0 static,
    /// 2 cycling, 3 wave, 5 meteor), plus the default speed, which is a CB_LIGHT_SPEED index.
    /// </summary>
    public static class LightEffect
    {
        public const int LightEffStatic = 0;
        public const int LightEffCyclic = 2;
        public const int LightEffWave = 3;
        public const int LightEffMeteor = 5;
        public const int LightWaveSpeedDefault = 2;
    }
}
