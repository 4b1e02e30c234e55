namespace IXVANOR.Mapping.Tool.DataContracts.Filters
{
    /// <summary>
    /// Search parameter filter; the controls write what the user ticks or types into its Value.
    /// </summary>
    public class ParameterFilter
    {
        #region Properties

        public object Value { get; set; }

        #endregion
    }
}
