namespace GUI
{
    /// <summary>
    /// The tokens a passport text holds in place of the guest's data. Printing replaces each
    /// token by that field's value.
    /// </summary>
    internal static class MacroTable
    {
        public const string FIELD1_CONTENT = "{FIELD1}";
        public const string FIELD2_CONTENT = "{FIELD2}";
        public const string FIELD3_CONTENT = "{FIELD3}";
        public const string FIELD4_CONTENT = "{FIELD4}";
        public const string FIELD5_CONTENT = "{FIELD5}";
        public const string FIELD6_CONTENT = "{FIELD6}";
        public const string FIELD7_CONTENT = "{FIELD7}";
        public const string FIELD8_CONTENT = "{FIELD8}";
        public const string FIELD9_CONTENT = "{FIELD9}";
        public const string FIELD10_CONTENT = "{FIELD10}";
        public const string FIELD_SEAT_CONTENT = "{SEAT}";
    }
}
