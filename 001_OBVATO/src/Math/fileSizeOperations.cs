/*
 * Models a file size as a double amount plus a binary unit, where each unit is 1024 of the one
 * below. Convert always goes through a whole number of bytes: it scales the source amount up to
 * bytes, drops any fraction, then divides down to the target unit. GetBestSize calls Convert
 * repeatedly, stepping up one unit at a time until the amount is below 1024 or the unit is
 * Gigabyte.
 */
using System;

namespace OBVATO.Math {
    public enum FileSizeUnit { Byte, Kilobyte, Megabyte, Gigabyte }

    public struct FileSize {
        public double units;
        public FileSizeUnit unitOfMeasure;

        public FileSize(Double Units = 1, FileSizeUnit UnitOfMeasure = FileSizeUnit.Byte) {
            this.units = Units;
            this.unitOfMeasure = UnitOfMeasure;
        }

        public override string ToString() {
            // Appends the enum name with no separator, so one and a half kilobytes prints as
            // 1.5Kilobyte.
            return this.units.ToString() + this.unitOfMeasure.ToString();
        }
    }

    public static class fileSizeOperations {

        public static FileSize Convert(FileSize valueToConvert, FileSizeUnit returnValueUnit) {
            // Units starts at 1 and is then overwritten by the second switch for each of the four
            // declared units.
            FileSize returnValue = new FileSize(1, returnValueUnit);
            ulong tmpVal = new ulong();
            switch (valueToConvert.unitOfMeasure) {
                case FileSizeUnit.Byte:
                    tmpVal = (ulong) valueToConvert.units;
                    break;
                case FileSizeUnit.Kilobyte:
                    // The cast to ulong drops fractions. For example, 0.3 KB is 307.2 bytes and
                    // becomes 307, so converting back gives about 0.2998 KB rather than 0.3.
                    tmpVal = (ulong) (valueToConvert.units * 1024);
                    break;
                case FileSizeUnit.Megabyte:
                    tmpVal = (ulong) (valueToConvert.units * System.Math.Pow(1024, 2));
                    break;
                case FileSizeUnit.Gigabyte:
                    tmpVal = (ulong) (valueToConvert.units * System.Math.Pow(1024, 3));
                    break;
            }
            switch(returnValueUnit){
                case FileSizeUnit.Byte:
                    returnValue.units = tmpVal;
                    break;
                case FileSizeUnit.Kilobyte:
                    // Dividing by a double keeps the fraction, so 1536 bytes gives 1.5.
                    returnValue.units = tmpVal / 1024d;
                    break;
                case FileSizeUnit.Megabyte:
                    returnValue.units = tmpVal / System.Math.Pow(1024, 2);
                    break;
                case FileSizeUnit.Gigabyte:
                    returnValue.units = tmpVal / System.Math.Pow(1024, 3);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Example: 2097152 bytes is at least 1024, so it becomes 2048 KB, then 2 MB, and is
        /// returned. An amount already in gigabytes is returned as it is, however large.
        /// </summary>
        public static FileSize GetBestSize(FileSize valueToConvert) {
            FileSize returnValue = valueToConvert;
            while(true){
                switch(returnValue.unitOfMeasure){
                    case FileSizeUnit.Byte:
                        if(returnValue.units >= 1024){
                            returnValue = Convert(returnValue, FileSizeUnit.Kilobyte);
                            // continue restarts the while loop, so the newly converted unit is
                            // tested again.
                            continue;
                        }
                        else return returnValue;
                    case FileSizeUnit.Kilobyte:
                        if(returnValue.units >= 1024){
                            returnValue = Convert(returnValue, FileSizeUnit.Megabyte);
                            continue;
                        }
                        else return returnValue;
                    case FileSizeUnit.Megabyte:
                        if(returnValue.units >= 1024){
                            returnValue = Convert(returnValue, FileSizeUnit.Gigabyte);
                            continue;
                        }
                        else return returnValue;
                    case FileSizeUnit.Gigabyte:
                        return returnValue;
                    default:
                        return returnValue;
                }
            }
        }
    }
}
