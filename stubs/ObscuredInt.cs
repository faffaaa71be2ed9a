// Working replacement for the Anti-Cheat Toolkit's ObscuredInt: keeps the value scrambled with a
// fixed key; GetEncrypted and SetEncrypted give and take the scrambled form.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        const int key = 0x5A3C96E1;
        int hidden;
        bool set;

        public int GetEncrypted()
        {
            return set ? hidden : key;
        }

        public void SetEncrypted(int encrypted)
        {
            hidden = encrypted;
            set = true;
        }

        public static implicit operator ObscuredInt(int value)
        {
            return new ObscuredInt { hidden = value ^ key, set = true };
        }

        public static implicit operator int(ObscuredInt value)
        {
            return value.GetEncrypted() ^ key;
        }

        public override string ToString()
        {
            return ((int)this).ToString();
        }
    }
}
