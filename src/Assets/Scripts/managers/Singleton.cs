using System;

public class Singleton<T> where T : new()
{
    //сущность класса одиночки
    private static T instance;

    //конструктор класса одиночки
    public Singleton()
    {
    }

    //свойство для получения сущности класса одиночки
    public static T GetInstance
    {
        // Created on first read. T needs a parameterless constructor. Setting null makes the next
        // read create a fresh instance.
        get
        {
            //если класс одиночка не проинициализирован
             if (Singleton<T>.instance == null)
                {
                    //то создать его
                    Singleton<T>.instance = Activator.CreateInstance<T>();
                }

            //вернуть сущность класса одиночки
            return Singleton<T>.instance;
        }
        set
        {
            Singleton<T>.instance = value;
        }
    }
}
