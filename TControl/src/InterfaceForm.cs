namespace TControl
{//Начало пространства имен
    /// <summary>
    /// Forms implementing this expose the two menu actions and a hook that re-applies translated
    /// captions.
    /// </summary>
    public interface InterfaceForm
    {//Начало инерфейса 
         void LeftMenu();//Метод выполнения главного меню
         void RightMenu();//Метод выполнения меню приложения 
         void PerformTranslation();//Метафункция перевода
    }//Конец инерфейса 
}//Конец пространства имен
