using System;
using Monosyne.AudioPlayers;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;

namespace Slots.Common
{
    /// <summary>
    /// Описывает НЕ отображаемый объект воспроизведения звуков.
    /// </summary>
    public interface ISoundManager : IDisposable
    {
        /// <summary>
        /// Поставить на паузу/снять с паузы.
        /// </summary>
        /// <param name="pause"></param>
        void Pause(bool pause);

        /// <summary>
        /// Преднагрузить звук.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        void PreloadSound(string name);

        /// <summary>
        /// Предзагрузить звук из менеджера контента
        /// </summary>
        /// <param name="contentManager"></param>
        /// <param name="name">Имя звука.</param>
        void PreloadSound(IContentManager contentManager, string name);

        /// <summary>
        /// Загрузить мусор в память.
        /// </summary>
        void Load();

        /// <summary>
        /// Выгрузить из памяти звук.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        void Unload(string name);

        /// <summary>
        /// Запустить неаигрываемый звук.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        /// <param name="looped">Должен ли воспроизводиться циклически?</param>
        /// <returns>Возвращает объект управления воспроизведением звука.</returns>
        SoundPlayer PlaySound(string name, bool looped = false);

        /// <summary>
        /// Запустить потоковый звук.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        /// <param name="looped">Должен ли воспроизводиться циклически?</param>
        /// <returns>Возвращает объект управления воспроизведением звука.</returns>
        StreamingPlayer PlayStreamedSound(string name, bool looped = false);

        /// <summary>
        /// Остановить воспроизведение потокового звука.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        void StopStreamedSound(string name);

        /// <summary>
        /// Остановить воспроизведение всех звуков.
        /// </summary>
        void Stop();

        /// <summary>
        /// Остановить все звуки кроме потокового воспроизведения указанного звука.
        /// </summary>
        /// <param name="name">Имя потокового звука.</param>
        void StopAllExceptOneSong(string name);

        /// <summary>
        /// Создать потоковый звук.
        /// </summary>
        /// <param name="name">Имя звука.</param>
        /// <returns>Возвращает объект управления потоковым звуком.</returns>
        StreamingPlayer CreateStreamedSound(string name);

        /// <summary>
        /// Подписать кнопку на звуки, связанные со взаимодействием с пользовательским интерфейсом
        /// </summary>
        /// <param name="button">Кнопка</param>
        void Subscribe(AbstractButtonNode button);

        /// <summary>
        /// Отписать кнопку от звуков, связанных со взаимодействием с пользовательским интерфейсом
        /// </summary>
        /// <param name="button">Кнопка</param>
        void Unsubscribe(AbstractButtonNode button);

        /// <summary>
        /// Подписать кнопки на звуки, связанные со взаимодействием с пользовательским интерфейсом
        /// </summary>
        /// <param name="buttons">Кнопки</param>
        void Subscribe(params AbstractButtonNode[] buttons);

        /// <summary>
        /// Отписать кнопки от звуков, связанных со взаимодействием с пользовательским интерфейсом
        /// </summary>
        /// <param name="buttons">Кнопки</param>
        void Unsubscribe(params AbstractButtonNode[] buttons);

        /// <summary>
        /// Проиграть звук клика
        /// </summary>
        void PlayButtonClick();
    }
}
