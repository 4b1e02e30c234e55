namespace IXVANOR.Cam.GenericCamUI.Enums
{
    /// <summary>
    /// Keys that a ValidationTextBox lets through: any key, digits only, or a decimal number.
    /// </summary>
    public enum EValidationType
    {
        Alpha,
        Numeric,
        Decimal
    }
}
