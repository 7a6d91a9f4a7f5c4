/*
 * Contract for storing cut data and reading it back as a chosen type.
 */
namespace TELDARA.FORMS.Clipboard.Interface
{
    public interface IClipboard
    {
        void Clear();

        void SetCutData(object data);

        T GetCutData<T>();
    }
}
