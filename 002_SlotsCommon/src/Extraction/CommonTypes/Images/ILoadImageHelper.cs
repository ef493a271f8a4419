using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.Images
{
    [Obsolete("Use ILoadImageHelperV2 instead.")]
    public interface ILoadImageHelper : IDisposable
    {
        /// <summary>
        /// Загружает изображение по URL, добавляет его в контейнер и кеширует. Возвращает true, если изображение успешно загружено и добавлено в контейнер
        /// </summary>
        Task<bool> LoadImageAsync(ContainerNode container, string url, bool stretchToContainer = true, CancellationToken cancellationToken = default);
        /// <summary>
        /// Загружает изображение в кеш
        /// </summary>
        Task<bool> TryToCacheImageAsync(string downloadImageUrl);
        /// <summary>
        /// Возвращает изображение из кеша по указанному URL
        /// </summary>
        SpriteNode TryLoadImageFromCache(string downloadImageUrl);
        /// <summary>
        /// Проверяет, есть ли в кеше изображение по указанному URL и если есть, добавляет изображение в указанный контейнер и возвращает true. В противном случае возвращает false
        /// </summary>
        bool TryLoadImageFromCache(ContainerNode container, string downloadImageUrl, bool stretchToContainer = true);
        /// <summary>
        /// Загружает изображения, указанные в urls, в кеш
        /// </summary>
        Task<List<bool>> TryToCacheImageListAsync(IEnumerable<string> urls, CancellationToken cToken);
        /// <summary>
        /// Удаляет из памяти все загруженные изображения
        /// </summary>
        void Unload();
        /// <summary>
        /// Устанавливает метку для текущего загрузчика
		/// Используется совместно с GC
        /// </summary>
        string Tag { set; }
    }
}
