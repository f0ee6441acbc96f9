/*
 * Builds a lookup from fixed interface keys to Russian display strings, returned as a dictionary
 * keyed by those identifiers.
 */
using System.Collections.Generic;

namespace ru
{
    public class lang
    {
        public Dictionary<string, string> GetText()
        {
            // A new dictionary is built on every call, so one caller's changes do not reach
            // another's copy; Add throws on a repeated key, so each key must stay unique.
            Dictionary<string, string> langtext = new Dictionary<string, string>();
            langtext.Add("name" ,"Русский");
            langtext.Add("auth_ex" , "Проблемы авторизации");
            langtext.Add("login" , "Логин");
            langtext.Add("password" , "Пароль");
            langtext.Add("signin" , "Войти");
            langtext.Add("register" , "Регистрация");
            langtext.Add("exit" , "Закрыть");
            langtext.Add("signout", "Выйти");
            langtext.Add("images", "Мои картинки");
            // The embedded newline splits this message over two lines.
            langtext.Add("upload_ex", "Проблемы с загрузкой\nПроверьте соединение");
            langtext.Add("upload_ex_title", "Проблема сети");
            langtext.Add("no_user" , "Неверный Логин или Пароль");
            langtext.Add("no_user_title" , "Пользователь не найден");
            langtext.Add("noperm" , "Не достаточно полномочий. Пожалуйства запустите программу с полномочиями Администратора");
            langtext.Add("noinet", "Проблемы с интернет соединением");
            langtext.Add("noinettitle" , "Проблема сети");
            return langtext;
        }
    }
}
