// Stand-in for CodeStage Anti-Cheat: an int kept as is, converting to and from int.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        /// <summary>
        /// The value sits in memory as a plain int here, unlike the Anti-Cheat Toolkit type, which
        /// keeps it encrypted.
        /// </summary>
        private int value;

        private ObscuredInt(int value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredInt(int v) => new ObscuredInt(v);
        public static implicit operator int(ObscuredInt o) => o.value;

        public static ObscuredInt operator ++(ObscuredInt o) => new ObscuredInt(o.value + 1);
        public static ObscuredInt operator --(ObscuredInt o) => new ObscuredInt(o.value - 1);

        public override string ToString() => value.ToString();
        public override bool Equals(object obj) => obj is ObscuredInt o && o.value == value;
        public override int GetHashCode() => value.GetHashCode();
    }
}
