-- Reference rows the intermediary domain (058 Domain.Intermediary) reads: the limits of each commission payment option
-- (Intermediary.CommissionPaymentInfos; CommPaymentOption 0 upfront, 1 as and when, 2 combination; the resources say
-- as and when runs from 0% to 20%). Deleted first, as every reference script runs on each upgrade.

DELETE FROM IntermediaryCommPaymentInfo;
INSERT INTO IntermediaryCommPaymentInfo (Id, CommPaymentOption, AAWDefault, UpfrontDefault, AAWMinimum, AAWMaximum, UpfrontMinimum, UpfrontMaximum)
VALUES (1, 0, 0, 100, 0, 0, 100, 100);
INSERT INTO IntermediaryCommPaymentInfo (Id, CommPaymentOption, AAWDefault, UpfrontDefault, AAWMinimum, AAWMaximum, UpfrontMinimum, UpfrontMaximum)
VALUES (2, 1, 100, 0, 100, 100, 0, 0);
INSERT INTO IntermediaryCommPaymentInfo (Id, CommPaymentOption, AAWDefault, UpfrontDefault, AAWMinimum, AAWMaximum, UpfrontMinimum, UpfrontMaximum)
VALUES (3, 2, 10, 10, 0, 20, 0, 20);
