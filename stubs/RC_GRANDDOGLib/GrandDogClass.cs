// Stand-in for the USB dongle's COM library (RC_GRANDDOGLib), which is a device driver and a
// licence check that cannot be had here. It holds only what SoftDog calls and always answers
// that no dongle is present (LastError non-zero), so the licence check stays in force.
namespace RC_GRANDDOGLib
{
    public class GrandDogClass
    {
        // 未找到加密狗
        private const int ERROR_DOG_NOT_FOUND = 0x0A;

        public int LastError { get; private set; }

        public void OpenDog(uint openFlag, uint serialNumber, string productName, ref object dogHandle)
        {
            dogHandle = null;
            LastError = ERROR_DOG_NOT_FOUND;
        }

        public void CheckDog(object dogHandle)
        {
            LastError = ERROR_DOG_NOT_FOUND;
        }

        public void CloseDog(object dogHandle)
        {
            LastError = dogHandle == null ? ERROR_DOG_NOT_FOUND : 0;
        }

        public void GetDogInfo(object dogHandle, ref object dogNo, ref object dogType, ref object dogModel)
        {
            LastError = ERROR_DOG_NOT_FOUND;
        }

        public void ReadFile(object dogHandle, ushort dirId, ushort fileId, int offset, int length, ref object buffer)
        {
            LastError = ERROR_DOG_NOT_FOUND;
        }
    }
}
