namespace TControl
{//Начало пространства имен
    /// <summary>
    /// Screen orientation for layouts.
    /// </summary>
    public enum eOrientation
    {//Начало перечисления 
        Portrait,
        Landscape
    }//Конец перечисления 
    /// <summary>
    /// Actions offered by the supplementary menu on a record.
    /// </summary>
    public enum eSuplimentMenu
    {//Начало перечисления 
        New,
        Edit,
        Delete
    }//Конец перечисления
}//Конец пространства имен
