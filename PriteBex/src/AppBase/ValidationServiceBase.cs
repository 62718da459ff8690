namespace AppBase
{
    // ----------------------------------------------------------------------
    internal abstract class ValidationServiceBase
    {
        protected string configValue1;
        protected string configValue2;
        protected string configValue3;
        protected string configValue4;
        protected string configValue5;
        protected string configValue6;
        protected string configValue7;
    }
}
