namespace LineChart
   {
    /// <summary>
    /// The quarter of the circle that a TransCurvedLine draws.
    /// </summary>
    public enum TransCurvedLineTypes
        {
        UpperLeftQuarterCirle,
        UpperRightQuarterCirle,
        LowerLeftQuarterCirle,
        LowerRightQuarterCircle
        }
    }
