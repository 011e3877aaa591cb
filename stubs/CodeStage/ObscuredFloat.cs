// Stand-in for CodeStage Anti-Cheat: a float kept as is, converting to and from float.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat
    {
        /// <summary>
        /// The value sits in memory as a plain float here, unlike the Anti-Cheat Toolkit type,
        /// which keeps it encrypted.
        /// </summary>
        private float value;

        private ObscuredFloat(float value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredFloat(float v) => new ObscuredFloat(v);
        public static implicit operator float(ObscuredFloat o) => o.value;

        public static ObscuredFloat operator ++(ObscuredFloat o) => new ObscuredFloat(o.value + 1);
        public static ObscuredFloat operator --(ObscuredFloat o) => new ObscuredFloat(o.value - 1);

        public override string ToString() => value.ToString();
        public override bool Equals(object obj) => obj is ObscuredFloat o && o.value.Equals(value);
        public override int GetHashCode() => value.GetHashCode();
    }
}
