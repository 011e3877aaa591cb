// Stand-in for the Unity engine: QualitySettings (level, shadows, anisotropic filtering), reset with the engine.
namespace UnityEngine
{
    public enum ShadowQuality { Disable, HardOnly, All }

    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public static class QualitySettings
    {
        private static int level;

        static QualitySettings()
        {
            EngineHost.Resetting += () =>
            {
                level = 0;
                shadows = ShadowQuality.All;
                anisotropicFiltering = AnisotropicFiltering.Enable;
            };
        }

        public static ShadowQuality shadows = ShadowQuality.All;
        public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;

        /// <summary>
        /// Only the index is stored here; Unity also applies that level's shadow and filtering
        /// settings.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
        public static int GetQualityLevel() { return level; }
    }
}
