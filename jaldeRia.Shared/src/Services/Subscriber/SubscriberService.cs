/*
 * Runs the email-list subscriber workflows behind a signup form: finding or building a subscriber,
 * new subscriptions and their confirmation, pending profile updates and their confirmation, and
 * repeat submissions from known subscribers. Each public workflow does its lookups, message
 * substitution and main record write while the caller waits, then builds its response and hands
 * the rest to a Task.Run whose faults are only logged. That deferred work covers confirmation
 * emails, marketing event, postcard mailing, partner and visit contact records, and delayed saves.
 * The subscriber repository stores subscribers, pending updates and the linked event, mailing and
 * partner rows. CrmSyncStatusK is set to 0 or 1 along these paths, and both email helpers send
 * only when it is 0.
 */
using AutoMapper;
using IVG.Data.Db.VgHistory;
using IVG.Data.Libs.DbEnums;
using IVG.Data.Libs.Extensions;
using IVG.Data.Models;
using IVG.Data.Models.VG;
using IVG.Data.Models.VgCache;
using IVG.Data.Models.VgHistory;
using IVG.Data.Models.VgLogs;
using IVG.Data.Repositories.VG;
using IVG.Data.Repositories.VgHistory;
using IVG.Data.Services;
using IVG.Libs;
using IVG.Libs.Services;
using IVG.Libs.VotingDistricts;
using jaldeRia.Shared.Models;
using jaldeRia.Shared.Services.Subscriber.Models;
using jaldeRia.Shared.Utilities;
using Microsoft.Extensions.Logging;
using System.Linq.Expressions;

namespace jaldeRia.Shared.Services.Subscriber;

/// <summary>
/// Holds only its injected dependencies and no per-request state. The background lambdas capture
/// this instance and its dependencies and can run after the public method has returned, so those
/// dependencies must still work once the response is sent.
/// </summary>
internal class SubscriberService : ISubscriberService
{
    private readonly ILogger<SubscriberService> _logger;
    /// <summary>
    /// Serves several entity types through generic GetAsync, UpsertAsync and InsertAsync calls:
    /// subscribers, pending updates, and marketing event, postcard mailing and partner records.
    /// </summary>
    private readonly ISubscriberRepository _subscriberRepository;
    private readonly IVisitContactRepository _visitContactRepository;
    private readonly ISignupFormRepository _signupFormRepository;
    /// <summary>
    /// Turns free-text addresses into NormalizedAddressModel values, both for new subscribers and
    /// when a pending update is confirmed.
    /// </summary>
    private readonly IAddressService _addressService;
    private readonly IVotingDistrictService _votingDistrictService;
    /// <summary>
    /// Supplies the subject and body templates for the new-subscriber and update emails, looked up
    /// by the template keys on the signup form.
    /// </summary>
    private readonly IEmailTemplateRepository _emailTemplateRepository;
    private readonly IEmailService _emailService;
    /// <summary>
    /// Provides the sender address for outgoing subscriber emails through its Singleton.
    /// </summary>
    private readonly ILookupService _lookupService;
    private readonly IMapper _mapper;

    public SubscriberService(ILogger<SubscriberService> logger, ISubscriberRepository subscriberRepository, IVisitContactRepository visitContactRepository, ISignupFormRepository signupFormRepository, IAddressService addressService, IVotingDistrictService votingDistrictService, IEmailTemplateRepository emailTemplateRepository, IEmailService emailService, ILookupService lookupService, IMapper mapper)
    {
        _logger = logger;
        _subscriberRepository = subscriberRepository;
        _visitContactRepository = visitContactRepository;
        _signupFormRepository = signupFormRepository;
        _addressService = addressService;
        _votingDistrictService = votingDistrictService;
        _emailTemplateRepository = emailTemplateRepository;
        _emailService = emailService;
        _lookupService = lookupService;
        _mapper = mapper;
    }

    /// <summary>
    /// Finds a subscriber by trying, in order, the plain key, the encrypted key and the email
    /// address. If every lookup misses, it builds an unsaved model from the request. The result is
    /// mapped to a response either way, so callers can't tell a stored subscriber from a newly
    /// built one. For example, a request with only an email address skips the first two lookups and
    /// queries by email alone.
    /// </summary>
    public async Task<EmailSubscriberResponse?> GetOrCreateSubscriber(GetSubscriberRequest request)
    {
        // The entry/exit logging scope is disposed when the method returns, on every exit path.
        using var l = _logger.LogEntryExit(this, nameof(GetOrCreateSubscriber), request);

        ArgumentNullException.ThrowIfNull(nameof(request));
        await Log.EventAsync(0, 0, Event.NONE, "Getting Subscriber with: " + request.ToJson());

        // Stays null until a lookup finds a row; every later step checks it to decide whether to
        // try the next key.
        EmailListSubscriberModel? subscriber = null;
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>();
        // The lookup by plain key runs only when SubscriberK is supplied. When it is null,
        // filterList stays empty until the encrypted-key step adds to it.
        if (request.SubscriberK != null)
        {
            filterList =
            [
                x => x.EmailListSubscriberK == request.SubscriberK
            ];
            // FirstOrDefault takes the first match and ignores any further rows, so a lookup that
            // matches several rows still returns one subscriber.
            subscriber = (await _subscriberRepository.GetAsync(filterList)).FirstOrDefault();
        }

        if (subscriber == null)
        {
            if (!request.EncryptedSubscriberK.IsNullOrEmpty())
            {
                // Fallback to try getting subscriberK from encrypted format
                var decryptedSubscriberK = Security.GetIntFromEncrypted(request.EncryptedSubscriberK);
                // The encrypted-key filter is appended, not substituted. If SubscriberK was
                // supplied but not found, the list now holds both key filters.
                filterList.Add(x => x.EmailListSubscriberK == decryptedSubscriberK);
                subscriber = (await _subscriberRepository.GetAsync(filterList)).FirstOrDefault();
            }

            // This is the final fallback to try getting subscriber from the email address
            if (subscriber == null && !request.EmailAddress.IsNullOrEmpty())
            {
                filterList =
                [
                    x => x.EmailAddress!.ToLower().Trim() == request.EmailAddress!.ToLower().Trim()
                ];
                subscriber = (await _subscriberRepository.GetAsync(filterList)).FirstOrDefault();
            }

            // If we still cant find a subscriber set up a new one
            if (subscriber == null)
            {
                // Only builds the model and doesn't save it; no repository call happens on this
                // path.
                subscriber = NewSubscriber(request);
            }
        }

        // Logs the subscriber whether it came from a lookup or from NewSubscriber.
        await Log.EventAsync(0, 0, Event.NONE, "Got Subscriber: " + subscriber.ToJson());
        return _mapper.Map<EmailSubscriberResponse>(subscriber);
    }

    /// <summary>
    /// Builds an in-memory subscriber from the request with EmailType fixed to "Other". Address
    /// fields fall back to empty strings when no normalized address is available.
    /// </summary>
    private EmailListSubscriberModel NewSubscriber(GetSubscriberRequest request)
    {
        using var l = _logger.LogEntryExit(this, nameof(NewSubscriber), request);

        // Normalizes SingleLineAddress only when the caller supplied no NormalizedAddress. The
        // result is written back onto the request, so the caller sees it afterwards.
        if (request.NormalizedAddress == null && !request.SingleLineAddress.IsNullOrEmpty())
        {
            request.NormalizedAddress = _addressService.GetNormalizedAddress(request.SingleLineAddress);
        }

        // A null NormalizedAddress gives empty Address, City, StateK and Zip rather than nulls.
        var subscriber = new EmailListSubscriberModel()
        {
            EmailAddress = request.EmailAddress,
            EmailType = "Other",
            FirstName = request.FirstName,
            LastName = request.LastName,
            Address = request.NormalizedAddress == null ? "" : request.NormalizedAddress.StreetAddress,
            City = request.NormalizedAddress == null ? "" : request.NormalizedAddress.City,
            StateK = request.NormalizedAddress == null ? "" : request.NormalizedAddress.State,
            Zip = request.NormalizedAddress == null ? "" : request.NormalizedAddress.Zip
        };
        return subscriber;
    }

    /// <summary>
    /// Records a new subscription from form data. It builds the model, picks the response text,
    /// assigns voting districts, sets the sync status and upserts the record, all before returning.
    /// The email and linked records are deferred to SubscribeTask. Throws ArgumentNullException
    /// when data or its SubscribeFormData is null.
    /// </summary>
    public async Task<SubscribeResponse> Subscribe(PostSubscribeData data)
    {
        if (data?.SubscribeFormData == null)
        {
            throw new ArgumentNullException(nameof(data.SubscribeFormData));
        }

        // Get/Create the subscriberModel for inserting into the database
        var subscriber = MapToSubscriber(data.SubscribeFormData);
        // Stays empty when only a postcard mailing is present, because neither branch below runs
        // for that case.
        var responseMessage = string.Empty;

        // Build Response Message
        if (data.MarketingEvent != null)
        {
            // A marketing event takes precedence: its notification text is used even if a postcard
            // mailing is also present, with the event passed so its codes can be substituted.
            responseMessage = await SubstitutionCodesUtil.Substitute(data.MarketingEvent.NewSubscriberNotification, data.BaseUrl, subscriber, data.SignupForm, null, data.MarketingEvent);
        }
        else if (data.PostcardMailing == null)
        {
            // Without an event or postcard, the signup form's submit confirmation becomes the
            // message.
            responseMessage = await SubstitutionCodesUtil.Substitute(data.SignupForm.NewSubscriberSubmitConfirmation, data.BaseUrl, subscriber, data.SignupForm);
        }

        // Set Assigned District(s)
        if (subscriber.NormalizedAddress != null)
        {
            // District lookups are dated on the first of February of the following year. Called in
            // any year Y, the date passed is February 1 of Y+1.
            var madisonTwoDigitYear = new DateTime(DateTime.Today.Year + 1, 02, 01);
            var VotingDistricts = await _votingDistrictService.GetDistricts(subscriber.NormalizedAddress, madisonTwoDigitYear);
            // District assignment is skipped entirely when the form had no normalized address,
            // leaving the district fields unset. Just after this, CrmSyncStatusK is set to 1 when
            // an event or postcard is present and to 0 otherwise. That status decides whether the
            // confirmation email is sent later.
            AssignVotingDistricts(subscriber, VotingDistricts);
        }

        // Queue subscriber for sync if subscriber has been assigned to one or more events
        subscriber.CrmSyncStatusK = data.MarketingEvent != null || data.PostcardMailing != null ? 1 : 0;

        // Create / Update the Subscriber record
        await InsertSubscriberRecord(subscriber);

        // The response is built right after the upsert, and the background task starts after it.
        // The caller gets a reply before the email, event, postcard, partner and visit contact
        // work finishes, and faults in that work are only logged, never returned.
        var response = new SubscribeResponse { ResponseMessage = responseMessage, Subscriber = _mapper.Map<EmailSubscriberResponse>(subscriber) };

        // Trigger an async task to send the email and record the related data
        Task.Run(SubscribeTask(subscriber, data)).ContinueWith(t => _logger.LogError(t.Exception, "SubscribeTask failed"), TaskContinuationOptions.OnlyOnFaulted);

        return response;
    }

    /// <summary>
    /// Copies form fields into a new subscriber. Address parts default to empty strings when there
    /// is no normalized address, except StateK, which falls back to the form's VotingState.
    /// </summary>
    private EmailListSubscriberModel MapToSubscriber(SubscribeFormDataModel signupFormData)
    {
        var subscriber = new EmailListSubscriberModel()
        {
            SignupFormK = signupFormData.SignUpFormK,
            FirstName = signupFormData.FirstName,
            LastName = signupFormData.LastName,
            EmailAddress = signupFormData.EmailAddress,
            EmailType = signupFormData.EmailType,
            PhoneNumber = signupFormData.PhoneNumber,
            PhoneType = signupFormData.PhoneType,
            NormalizedAddress = signupFormData.NormalizedAddress,
            FullAddress = signupFormData.NormalizedAddress?.NormalizedAddress ?? "",
            Address = signupFormData.NormalizedAddress?.StreetAddress ?? "",
            City = signupFormData.NormalizedAddress?.City ?? "",
            StateK = signupFormData.NormalizedAddress?.State ?? signupFormData.VotingState,
            Zip = signupFormData.NormalizedAddress?.Zip ?? "",
            CountyDistrict = signupFormData.NormalizedAddress?.County ?? ""
        };
        return subscriber;
    }

    /// <summary>
    /// Builds the deferred work for Subscribe as a delegate so Task.Run can start it. A null
    /// subscriber gives a no-op delegate.
    /// </summary>
    private Func<Task> SubscribeTask(EmailListSubscriberModel subscriber, PostSubscribeData data)
    {
        // If we got a subscriber we can return the task to send the email
        if (subscriber == null)
        {
            return () => Task.CompletedTask;
        }

        // Exactly one of three branches runs: no event and no postcard sends the confirmation
        // email, an event records the event link, and otherwise the postcard mailing is recorded.
        // The partner and visit contact records are written in every case. EmailListSubscriberK is
        // read from the model as it stands after the upsert.
        return async () =>
        {
            // Send new subscriber email
            if (data.MarketingEvent == null && data.PostcardMailing == null)
            {
                // This branch matches the case where Subscribe set CrmSyncStatusK to 0, so the
                // status check in SendConfirmSignupEmail lets the email through.
                await SendConfirmSignupEmail(subscriber, data);
            }
            else if (data.MarketingEvent != null)
            {
                // Because of else-if, a request with both an event and a postcard records only the
                // event here.
                await InsertSubscriberMarketingEventRecord(data.MarketingEvent, subscriber);
            }
            else if (data.PostcardMailing != null)
            {
                await InsertSubscriberPostcardMailingRecord(data, subscriber);
            }

            // Insert new partner record if one doesn't exist
            await InsertSubscriberPartnerRecord(subscriber.EmailListSubscriberK, data.PartnerK);

            // Insert/update visit contact record
            await UpsertVisitContact(subscriber, data);
        };
    }

    private async Task InsertSubscriberRecord(EmailListSubscriberModel subscriber)
    {
        await _subscriberRepository.UpsertAsync(subscriber);

        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"New email Subscriber added for: {subscriber.EmailAddress} ({subscriber.NameFL})");
    }

    /// <summary>
    /// Loads the signup form's new-subscriber template and passes it to SendSubscribeEmail. It
    /// returns early for a null subscriber or a non-zero CrmSyncStatusK.
    /// </summary>
    private async Task SendConfirmSignupEmail(EmailListSubscriberModel? subscriber, PostSubscribeData data)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (subscriber == null)
        {
            return;
        }

        // Only send email for subscribers that haven't been synced to Salsa
        if (subscriber.CrmSyncStatusK != 0)
        {
            return;
        }

        // The .Value call throws InvalidOperationException when the form has no
        // NewSubscriberEmailTemplateK. In the background task that fault is only logged.
        var template = await _emailTemplateRepository.GetByID(data.SignupForm.NewSubscriberEmailTemplateK!.Value);
        await SendSubscribeEmail(subscriber, data, template);
    }

    /// <summary>
    /// Fills the template's subject and body with the subscriber's substitution codes and queues
    /// one email to the subscriber's address. The email is marked unsent, with a single QUEUED
    /// recipient log entry, and is sent no earlier than now in UTC. It repeats the null and status
    /// checks so it can also be called on its own.
    /// </summary>
    private async Task SendSubscribeEmail(EmailListSubscriberModel? subscriber, PostSubscribeData data, EmailTemplateModel template)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (subscriber == null)
        {
            return;
        }

        // Only send email for subscribers that haven't been synced to Salsa
        if (subscriber.CrmSyncStatusK != 0)
        {
            return;
        }

        // The subject and body are substituted separately with the same inputs; the null-forgiving
        // operators assume the template defines both.
        var subject = await SubstitutionCodesUtil.Substitute(template.Subj!, data.BaseUrl, subscriber, data.SignupForm);
        var body = await SubstitutionCodesUtil.Substitute(template.Body!, data.BaseUrl, subscriber, data.SignupForm);

        // The sender comes from the lookup service. Category "Subscribe" and EmailSent 0 mark this
        // as a queued subscribe message for the email service.
        var emailLog = new EmailLogModel
        {
            FromAddr = _lookupService.Singleton.EmailSupportVoter,
            Subject = subject,
            Body = body,
            SendNotEarlierThan = DateTime.UtcNow,
            EmailSent = 0,
            Category = "Subscribe",
            EmailRecipients = new List<EmailRecipientModel>
            {
                new()
                {
                    EmailAddr = subscriber.EmailAddress,
                    EmailListSubscriberK = subscriber.EmailListSubscriberK,
                    EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>
                    {
                        new()
                        {
                            EmailEventK = EmailEvent.QUEUED,
                            EmailEventDate = DateTime.UtcNow
                        }
                    }
                }
            }
        };

        // Queues and logs the email through the email service under SIGNUP_FORM_TASK_COMPLETED,
        // then writes a separate event log line.
        await _emailService.SendAndLogAsync(Event.SIGNUP_FORM_TASK_COMPLETED, 0, 0, "", emailLog);

        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"Email added to queue for subscriber : {subscriber.EmailAddress} ({subscriber.NameFL})");
    }

    /// <summary>
    /// Confirms a subscription by key. It loads the subscriber and its signup form and builds the
    /// confirmation popup text. Any CrmSyncStatusK below 1 is raised to 1 in memory. The save is
    /// deferred to a background upsert, so the response can return before the status is stored.
    /// </summary>
    public async Task<SubscribeConfirmResponse> SubscribeConfirm(PostSubscribeConfirmData data)
    {
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>(1)
        {
            s => s.EmailListSubscriberK == data.EmailListSubscriberK
        };
        // SingleOrDefault throws if more than one row matches the key; a missing row is turned
        // into the NullReferenceException below.
        var emailListSubscriberModel = (await _subscriberRepository.GetAsync(filterList)).SingleOrDefault();
        if (emailListSubscriberModel == null)
        {
            throw new NullReferenceException("Subscriber not found");
        }

        // Uses the signup form the subscriber was created through, not one supplied in the
        // request.
        var signupForm = await _signupFormRepository.GetByIDAsync(emailListSubscriberModel.SignupFormK);
        var confirmationEmail = signupForm.NewSubscriberSignupConfirmation;
        var confirmationMessage = await SubstitutionCodesUtil.Substitute(confirmationEmail, data.BaseUrl, emailListSubscriberModel, signupForm);

        // Only raises the status. A value already at 1 or above is kept as it is, and the model is
        // still upserted in the background.
        if (emailListSubscriberModel.CrmSyncStatusK < 1)
        {
            // Still needs to be synced to Salsa
            emailListSubscriberModel.CrmSyncStatusK = 1;
        }

        // Faults in the deferred upsert are only logged, so the caller can receive a confirmation
        // even if the status change was never stored.
        Task.Run(SubscribeConfirmTask(emailListSubscriberModel)).ContinueWith(t => _logger.LogError(t.Exception, "SubscribeConfirmTask failed"), TaskContinuationOptions.OnlyOnFaulted);

        return new SubscribeConfirmResponse { SignupForm = signupForm, ConfirmPopupMessage = confirmationMessage };
    }

    /// <summary>
    /// Returns a no-op delegate for a null model; otherwise the delegate upserts the model with the
    /// CrmSyncStatusK that SubscribeConfirm set.
    /// </summary>
    private Func<Task> SubscribeConfirmTask(EmailListSubscriberModel? emailListSubscriberModel)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (emailListSubscriberModel == null)
        {
            return () => Task.CompletedTask;
        }

        return async () =>
        {
            // Save CrmSyncStatusK to database to reflect that it has been confirmer by the subscriber (now queued for sending to Salsa)
            await _subscriberRepository.UpsertAsync(emailListSubscriberModel);
        };
    }

    /// <summary>
    /// Decrypts the encrypted update key and returns the matching pending-update row, or null when
    /// none matches. The first match wins if several rows match.
    /// </summary>
    public async Task<EmailListSubscriberUpdatePendingModel?> GetSubscriberUpdatePending(GetSubscriberUpdateRequest request)
    {
        using var l = _logger.LogEntryExit(this, nameof(GetSubscriberUpdatePending), request);

        ArgumentNullException.ThrowIfNull(nameof(request));

        // The decrypted value is a pending-update key, not a subscriber key, despite the variable
        // name; it filters EmailListSubscriberUpdatePendingK.
        var subscriberK = Security.GetIntFromEncrypted(request.EncryptedSubscriberUpdateK);

        // Attempt to pull existing subscriber information
        var filterList =
            new List<Expression<Func<EmailListSubscriberUpdatePendingT, bool>>>
            {
                x => x.EmailListSubscriberUpdatePendingK == subscriberK
            };
        var subscriberUpdatePending = (await _subscriberRepository.GetAsync(filterList)).FirstOrDefault();

        return subscriberUpdatePending;
    }

    /// <summary>
    /// Stores a subscriber's requested changes as a pending-update row instead of changing the
    /// subscriber. The row gets the subscriber's key, recomputed districts and a sync status.
    /// Emails and linked records are deferred to SubscribePendingUpdateTask.
    /// </summary>
    public async Task<SubscriberPendingUpdateResponse> SubscriberPendingUpdate(PostSubscriberUpdateData data)
    {
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>(1)
        {
            s => s.EmailListSubscriberK == data.EmailListSubscriberK
        };
        // The existing subscriber must exist; it supplies the current values for substitution
        // alongside the pending ones.
        var subscriber = (await _subscriberRepository.GetAsync(filterList)).SingleOrDefault();
        if (subscriber == null)
        {
            throw new NullReferenceException("Subscriber not found");
        }

        // Map to a SubscriberUpdate object
        var subscriberPending = MapToSubscriberPending(data.SubscribeFormData);
        // Links the pending row to the existing subscriber; the form data doesn't carry that key.
        subscriberPending.EmailListSubscriberK = data.EmailListSubscriberK;
        var responseMessage = string.Empty;

        // Only two cases exist here: a marketing event uses its update notification, and anything
        // else uses the form's update confirmation. A postcard mailing doesn't affect the message.
        if (data.MarketingEvent == null)
        {
            responseMessage = await SubstitutionCodesUtil.Substitute(data.SignupForm.UpdateSubscriberSubmitConfirmation, data.BaseUrl, subscriber, data.SignupForm, subscriberPending);
        }
        else
        {
            responseMessage = await SubstitutionCodesUtil.Substitute(data.MarketingEvent.UpdateSubscriberNotification, data.BaseUrl, subscriber, data.SignupForm, subscriberPending, data.MarketingEvent);
        }

        // Set Assigned District(s)
        var madisonTwoDigitYear = new DateTime(DateTime.Today.Year + 1, 02, 01);
        // Uses the same following-year date as Subscribe. Here the pending row's NormalizedAddress
        // is passed without the null check that Subscribe applies.
        var votingDistricts = await _votingDistrictService.GetDistricts(subscriberPending.NormalizedAddress, madisonTwoDigitYear);
        AssignVotingDistricts(subscriberPending, votingDistricts);
        // Status 1 when a marketing event is present, otherwise 0. A status of 0 lets
        // SendUpdateDataEmail send the update email.
        subscriberPending.CrmSyncStatusK = data.MarketingEvent != null ? 1 : 0;

        // Create / Update the Subscriber record
        await InsertSubscriberPendingRecord(subscriberPending);

        // The pending row is already saved when the response is built. The email, event, partner
        // and visit contact work follows in the background and only logs its faults.
        var response = new SubscriberPendingUpdateResponse { ResponseMessage = responseMessage, SubscriberUpdatePending = subscriberPending };

        // Trigger an async task to send the email and record the related data
        Task.Run(SubscribePendingUpdateTask(subscriberPending, data, subscriber)).ContinueWith(t => _logger.LogError(t.Exception, "SubscribePendingUpdateTask failed"), TaskContinuationOptions.OnlyOnFaulted);

        return response;
    }

    /// <summary>
    /// Like MapToSubscriber but builds a pending-update model, and StateK falls back to an empty
    /// string instead of the form's VotingState.
    /// </summary>
    private EmailListSubscriberUpdatePendingModel MapToSubscriberPending(SubscribeFormDataModel signupFormData)
    {
        var subscriber = new EmailListSubscriberUpdatePendingModel()
        {
            SignupFormK = signupFormData.SignUpFormK,
            FirstName = signupFormData.FirstName,
            LastName = signupFormData.LastName,
            EmailAddress = signupFormData.EmailAddress,
            EmailType = signupFormData.EmailType,
            PhoneNumber = signupFormData.PhoneNumber,
            PhoneType = signupFormData.PhoneType,
            NormalizedAddress = signupFormData.NormalizedAddress,
            FullAddress = signupFormData.NormalizedAddress?.NormalizedAddress ?? "",
            Address = signupFormData.NormalizedAddress?.StreetAddress ?? "",
            City = signupFormData.NormalizedAddress?.City ?? "",
            StateK = signupFormData.NormalizedAddress?.State ?? "",
            Zip = signupFormData.NormalizedAddress?.Zip ?? "",
            CountyDistrict = signupFormData.NormalizedAddress?.County ?? ""
        };
        return subscriber;
    }

    /// <summary>
    /// Builds the deferred work for SubscriberPendingUpdate. With no marketing event it emails the
    /// pending changes; with one it records the event link against the pending row. Partner and
    /// visit contact records follow in both cases.
    /// </summary>
    private Func<Task> SubscribePendingUpdateTask(EmailListSubscriberUpdatePendingModel subscriberPending, PostSubscriberUpdateData data, EmailListSubscriberModel emailListSubscriberModel)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (subscriberPending == null)
        {
            return () => Task.CompletedTask;
        }

        return async () =>
        {
            // Send email to subscriber if we haven't already received a request from them
            if (data.MarketingEvent == null)
            {
                // Passes the existing subscriber so the email can show current values next to the
                // requested ones.
                await SendUpdateDataEmail(data, subscriberPending, emailListSubscriberModel);
            }
            else
            {
                // The pending row is passed through the shared interface, so the event record uses
                // its EmailListSubscriberK, which is the existing subscriber's key.
                await InsertSubscriberMarketingEventRecord(data.MarketingEvent, subscriberPending);
            }

            // Insert new partner record if one doesn't exist
            await InsertSubscriberPartnerRecord(subscriberPending.EmailListSubscriberK, data.PartnerK);

            // Insert/update visit contact record
            await UpsertVisitContact(subscriberPending, data);
        };
    }

    /// <summary>
    /// Upserts the pending-update row and logs it under SIGNUP_FORM_TASK_COMPLETED.
    /// </summary>
    private async Task InsertSubscriberPendingRecord(EmailListSubscriberUpdatePendingModel subscriberPending)
    {
        // Insert/update pending Subscriber data request
        await _subscriberRepository.UpsertAsync(subscriberPending);
        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"Update pending for Subscriber: {subscriberPending.EmailAddress} ({subscriberPending.NameFL})");
    }

    /// <summary>
    /// Sends the update-request email using the form's update template. It skips a null pending row
    /// or a non-zero status.
    /// </summary>
    private async Task SendUpdateDataEmail(PostSubscriberUpdateData data, EmailListSubscriberUpdatePendingModel? subscriberPending, EmailListSubscriberModel? emailListSubscriberModel)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (subscriberPending == null)
        {
            return;
        }

        // Only send email for subscribers that haven't already been requested to be created and synced to Salsa
        if (subscriberPending.CrmSyncStatusK != 0)
        {
            return;
        }

        // Throws if the form has no UpdateSubscriberEmailTemplateK; in the background task that
        // fault is only logged.
        var template = await _emailTemplateRepository.GetByID(data.SignupForm.UpdateSubscriberEmailTemplateK!.Value);
        // Substitution gets both the existing subscriber and the pending changes, so template
        // codes can refer to either.
        var subject = await SubstitutionCodesUtil.Substitute(template.Subj!, data.BaseUrl, emailListSubscriberModel, data.SignupForm, subscriberPending);
        var body = await SubstitutionCodesUtil.Substitute(template.Body!, data.BaseUrl, emailListSubscriberModel, data.SignupForm, subscriberPending);

        var emailLog = new EmailLogModel
        {
            FromAddr = _lookupService.Singleton.EmailSupportVoter,
            Subject = subject,
            Body = body,
            SendNotEarlierThan = DateTime.UtcNow,
            EmailSent = 0,
            Category = "Subscribe",
            EmailRecipients = new List<EmailRecipientModel>
            {
                new()
                {
                    // The recipient is the email address from the pending request, which may
                    // differ from the address on the existing subscriber.
                    EmailAddr = subscriberPending.EmailAddress,
                    EmailListSubscriberK = subscriberPending.EmailListSubscriberK,
                    EmailRecipientTypeK = "To",
                    EmailRecipientLogs = new List<EmailRecipientLogModel>
                    {
                        new()
                        {
                            EmailEventK = EmailEvent.QUEUED,
                            EmailEventDate = DateTime.UtcNow
                        }
                    }
                }
            }
        };

        // Queued under SIGNUP_FORM_TASK_INITIATED, unlike the new-subscriber email, which uses
        // SIGNUP_FORM_TASK_COMPLETED.
        await _emailService.SendAndLogAsync(Event.SIGNUP_FORM_TASK_INITIATED, 0, 0, "", emailLog);
        // The log line names the existing subscriber's address, not the pending one.
        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"Email added to queue for pending subscriber : {emailListSubscriberModel.EmailAddress} ({emailListSubscriberModel.NameFL})");
    }

    /// <summary>
    /// Confirms a pending update. It loads the subscriber named by the pending row and the signup
    /// form stored on that row, then builds the popup text. Copying the changes onto the subscriber
    /// happens later in the background.
    /// </summary>
    public async Task<SubscriberUpdateConfirmResponse> SubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data)
    {
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>(1)
        {
            s => s.EmailListSubscriberK == data.SubscriberUpdatePending.EmailListSubscriberK
        };
        var emailListSubscriberModel = (await _subscriberRepository.GetAsync(filterList)).SingleOrDefault();
        if (emailListSubscriberModel == null)
        {
            throw new NullReferenceException("Subscriber not found");
        }

        // The form key comes from the pending row, so the confirmation text follows the form the
        // update was submitted through.
        var signupForm = await _signupFormRepository.GetByIDAsync(data.SubscriberUpdatePending.SignupFormK);
        var confirmationEmail = signupForm.UpdateSubscriberUpdateConfirmation;
        var confirmationMessage = await SubstitutionCodesUtil.Substitute(confirmationEmail, data.BaseUrl, emailListSubscriberModel, signupForm, data.SubscriberUpdatePending);

        // Schedule the task to update
        Task.Run(SubscriberUpdateConfirmTask(data, emailListSubscriberModel)).ContinueWith(t => _logger.LogError(t.Exception, "SubscriberUpdateConfirmTask failed"), TaskContinuationOptions.OnlyOnFaulted);

        // The caller gets the confirmation before the changes are applied; faults in the deferred
        // update are only logged.
        return new SubscriberUpdateConfirmResponse { SignupForm = signupForm, ConfirmPopupMessage = confirmationMessage };
    }

    /// <summary>
    /// Public so it can be called directly as well as through SubscriberUpdateConfirm. Returns a
    /// no-op delegate for a null subscriber model.
    /// </summary>
    public Func<Task> SubscriberUpdateConfirmTask(PostSubscriberUpdateConfirmData data, EmailListSubscriberModel? subscriberModel)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (subscriberModel == null)
        {
            return () => Task.CompletedTask;
        }

        return async () =>
        {
            await HandleSubscriberUpdateConfirm(data, subscriberModel);
        };
    }

    /// <summary>
    /// Normalizes the pending FullAddress, copies the pending values onto the subscriber and saves
    /// it, then marks the pending row with status 1 and saves that row. The subscriber is saved
    /// first, so the pending row is marked only after the subscriber upsert has succeeded.
    /// </summary>
    private async Task HandleSubscriberUpdateConfirm(PostSubscriberUpdateConfirmData data, EmailListSubscriberModel subscriberModel)
    {
        // The address is normalized again from the pending FullAddress text rather than reusing
        // the pending row's NormalizedAddress.
        var normalizedAddress = _addressService.GetNormalizedAddress(data.SubscriberUpdatePending.FullAddress);

        // If the mapping's identity check fails, the subscriber is still upserted unchanged and
        // the pending row is still marked with status 1.
        MapSubscriberUpdateToSubscriber(data.SubscriberUpdatePending, subscriberModel, normalizedAddress);
        // Save updates to database
        await _subscriberRepository.UpsertAsync(subscriberModel);

        // Save CrmSyncStatusK to database to reflect that it has been confirmed by the subscriber (now queued for sending to Salsa)
        data.SubscriberUpdatePending.CrmSyncStatusK = 1;
        await _subscriberRepository.UpsertAsync(data.SubscriberUpdatePending);
    }

    /// <summary>
    /// Copies names, phone, districts and address from the pending update onto the subscriber and
    /// sets CrmSyncStatusK to 1. Nothing is copied unless both rows share a key and their emails
    /// match after lowercasing and trimming.
    /// </summary>
    private void MapSubscriberUpdateToSubscriber(EmailListSubscriberUpdatePendingModel subscriberUpdatePending, EmailListSubscriberModel subscriber, NormalizedAddressModel normalizedAddress)
    {
        if (subscriberUpdatePending.EmailListSubscriberK != subscriber.EmailListSubscriberK || subscriber.EmailAddress.ToLower().Trim() != subscriberUpdatePending.EmailAddress.ToLower().Trim())
        {
            return;
        }

        subscriber.FirstName = subscriberUpdatePending.FirstName;
        subscriber.LastName = subscriberUpdatePending.LastName;
        subscriber.NormalizedAddress = normalizedAddress;
        subscriber.PhoneNumber = subscriberUpdatePending.PhoneNumber;
        subscriber.PhoneType = subscriberUpdatePending.PhoneType;
        // The district fields come from the pending row, which got them from its own district
        // lookup when it was created.
        subscriber.FederalHouseDistrict = subscriberUpdatePending.FederalHouseDistrict;
        subscriber.StateSenateDistrict = subscriberUpdatePending.StateSenateDistrict;
        subscriber.StateHouseDistrict = subscriberUpdatePending.StateHouseDistrict;
        subscriber.CountyDistrict = subscriberUpdatePending.CountyDistrict;
        subscriber.MunicipalityDistrict = subscriberUpdatePending.MunicipalityDistrict;
        subscriber.SchoolUnifiedDistrict = subscriberUpdatePending.SchoolUnifiedDistrict;
        subscriber.StateBoardOfEducationDistrict = subscriberUpdatePending.StateBoardOfEducationDistrict;
        subscriber.JudicialCourtOfAppeals = subscriberUpdatePending.JudicialCourtOfAppeals;
        subscriber.JudicialDistrictCourt = subscriberUpdatePending.JudicialDistrictCourt;

        subscriber.NormalizedAddress = normalizedAddress;
        // Address, City, StateK, Zip and FullAddress are derived from the fresh normalized
        // address, not copied from the pending row.
        subscriber.Address = subscriber.NormalizedAddress.StreetAddress;
        subscriber.City = subscriber.NormalizedAddress.City;
        subscriber.StateK = subscriber.NormalizedAddress.State;
        subscriber.Zip = subscriber.NormalizedAddress.Zip;
        subscriber.FullAddress = subscriber.NormalizedAddress.NormalizedAddress;
        // Status 1 queues the updated subscriber for sync.
        subscriber.CrmSyncStatusK = 1;
    }

    /// <summary>
    /// Handles a repeat signup by an existing subscriber without changing their data. It builds the
    /// response from the event or form "old subscriber" texts and defers the event, postcard,
    /// partner and visit contact records to SubscribeOldTask. No email is sent.
    /// </summary>
    public async Task<SubscribeOldResponse> SubscribeOld(PostSubscriberUpdateData data)
    {
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>(1)
        {
            s => s.EmailListSubscriberK == data.EmailListSubscriberK
        };
        var subscriber = (await _subscriberRepository.GetAsync(filterList)).SingleOrDefault();
        if (subscriber == null)
        {
            throw new NullReferenceException("Subscriber not found");
        }

        var responseMessage = string.Empty;

        // Build Response Message
        if (data.MarketingEvent != null)
        {
            // Message choice follows Subscribe: the event first, then the form text when there's
            // no postcard, and an empty message for a postcard alone.
            responseMessage = await SubstitutionCodesUtil.Substitute(data.MarketingEvent.OldSubscriberNotification, data.BaseUrl, subscriber, data.SignupForm, null, data.MarketingEvent);
        }
        else if (data.PostcardMailing == null)
        {
            responseMessage = await SubstitutionCodesUtil.Substitute(data.SignupForm.OldSubscriberSubmitConfirmation, data.BaseUrl, subscriber, data.SignupForm);
        }

        // Trigger an async task to do the actual subscribing
        Task.Run(SubscribeOldTask(data, subscriber)).ContinueWith(t => _logger.LogError(t.Exception, "SubscribeOldTask failed"), TaskContinuationOptions.OnlyOnFaulted);

        // The background work has been started but not awaited, so its records may not exist yet
        // when this response arrives.
        return new SubscribeOldResponse { ResponseMessage = responseMessage };
    }

    /// <summary>
    /// Returns true when the stored subscriber's email, first name, last name or full address
    /// differs from the form after lowercasing and trimming. For example, a stored "Jane" against a
    /// submitted " jane " counts as unchanged. The checks stop at the first difference. Throws when
    /// the subscriber key isn't found.
    /// </summary>
    public async Task<bool> IsUpdateInformation(int emailListSubscriberK, SubscribeFormDataModel signupFormData)
    {
        var filterList = new List<Expression<Func<EmailListSubscriberT, bool>>>(1)
        {
            s => s.EmailListSubscriberK == emailListSubscriberK
        };
        var emailListSubscriber = (await _subscriberRepository.GetAsync(filterList)).SingleOrDefault();
        if (emailListSubscriber == null)
        {
            throw new NullReferenceException("Subscriber not found");
        }

        // The local functions below are evaluated left to right with short-circuit OR, so later
        // fields aren't compared once one differs.
        return EmailAddress() ||
               FirstName() ||
               LastName() ||
               FullAddress();

        bool EmailAddress()
        {
            return emailListSubscriber.EmailAddress.ToLower().Trim() != signupFormData.EmailAddress.ToLower().Trim();
        }
        bool FirstName()
        {
            return emailListSubscriber.FirstName.ToLower().Trim() != signupFormData.FirstName.ToLower().Trim();
        }
        bool LastName()
        {
            return emailListSubscriber.LastName.ToLower().Trim() != signupFormData.LastName.ToLower().Trim();
        }
        bool FullAddress()
        {
            // Compares the stored normalized FullAddress with the form's raw VotingAddress text,
            // so any difference in formatting between the two counts as a change.
            return emailListSubscriber.FullAddress.ToLower().Trim() != signupFormData.VotingAddress.ToLower().Trim();
        }
    }

    /// <summary>
    /// Builds the deferred work for SubscribeOld. Unlike SubscribeTask, it can record both an event
    /// and a postcard mailing, and it never sends an email. A null request or subscriber gives a
    /// no-op delegate.
    /// </summary>
    private Func<Task> SubscribeOldTask(PostSubscriberUpdateData data, EmailListSubscriberModel? subscriber)
    {
        // If we didnt get a subscriber we can return the task to send the email
        if (data == null || subscriber == null)
        {
            return () => Task.CompletedTask;
        }

        return async () =>
        {
            // Insert new marketing event record if one exists
            if (data.MarketingEvent != null)
            {
                await InsertSubscriberMarketingEventRecord(data.MarketingEvent, subscriber);
            }

            // Insert new postcard mailing record if one exists
            if (data.PostcardMailing != null)
            {
                await InsertSubscriberPostcardMailingRecord(data, subscriber);
            }

            // Insert new partner record if one doesn't exist
            await InsertSubscriberPartnerRecord(subscriber.EmailListSubscriberK, data.PartnerK);

            // Insert/update visit contact record
            await UpsertVisitContact(subscriber, data);
        };
    }

    /// <summary>
    /// Copies district numbers from the lookup results onto the subscriber according to office
    /// type. Types without a case are ignored. A null or empty list leaves every district field as
    /// it was.
    /// </summary>
    private void AssignVotingDistricts(IEmailListSubscriberModel subscriber, List<VotingDistrictModel>? districts)
    {
        if (districts == null || districts.Count == 0)
        {
            return;
        }

        // Results are applied in list order, so when two entries feed the same field the later one
        // wins. A CountySchool entry followed by a TownSchool entry leaves the TownSchool value in
        // SchoolUnifiedDistrict.
        foreach (var district in districts)
        {
            switch (district.OfficeTypeK)
            {
                case OfficeType.USHouse:
                    subscriber.FederalHouseDistrict = district.VotingDistrict;
                    break;
                case OfficeType.WIAssemblyDistrict:
                    subscriber.StateHouseDistrict = district.VotingDistrict;
                    break;
                case OfficeType.WISenateDistrict:
                    subscriber.StateSenateDistrict = district.VotingDistrict;
                    break;
                case OfficeType.CountySchool:
                case OfficeType.TownSchool:
                case OfficeType.VillageSchool:
                    subscriber.SchoolUnifiedDistrict = district.VotingDistrict;
                    break;
                case OfficeType.CircuitCourt:
                    subscriber.JudicialDistrictCourt = district.VotingDistrict;
                    break;
                case OfficeType.StateSuperintendent:
                    subscriber.StateBoardOfEducationDistrict = district.VotingDistrict;
                    break;
                case OfficeType.CountyBoard:
                case OfficeType.CountySupervisor:
                    subscriber.CountyDistrict = district.VotingDistrict;
                    break;
                case OfficeType.TownBoard:
                case OfficeType.TownChair:
                    subscriber.MunicipalityDistrict = district.VotingDistrict;
                    break;
            }
        }
    }

    /// <summary>
    /// Upserts a link between the subscriber or pending row and the marketing event, dated now in
    /// UTC with sync status 1. It does nothing if either argument is null.
    /// </summary>
    private async Task InsertSubscriberMarketingEventRecord(MarketingEventModel? marketingEvent, IEmailListSubscriberModel? subscriber)
    {
        if (marketingEvent == null || subscriber == null)
        {
            return;
        }

        var record = new EmailListSubscriberMarketingEventModel
        {
            EmailListSubscriberK = subscriber.EmailListSubscriberK,
            MarketingEventK = marketingEvent.MarketingEventK,
            SignupDate = DateTime.UtcNow,
            CrmSyncStatusK = 1
        };
        await _subscriberRepository.UpsertAsync(record);
        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"Marketing event record added for {subscriber.EmailAddress} ({subscriber.NameFL} @ the {marketingEvent.Text} event)");
    }

    /// <summary>
    /// Fills the request's own postcard mailing object with the subscriber key, a UTC signup date
    /// and sync status 1, then upserts it. The caller's object is changed in place.
    /// </summary>
    private async Task InsertSubscriberPostcardMailingRecord(IPostSubscribeData data, EmailListSubscriberModel? subscriber)
    {
        if (data?.PostcardMailing == null || subscriber == null)
        {
            return;
        }

        data.PostcardMailing.EmailListSubscriberK = subscriber.EmailListSubscriberK;
        data.PostcardMailing.SignupDate = DateTime.UtcNow;
        data.PostcardMailing.CrmSyncStatusK = 1;
        await _subscriberRepository.UpsertAsync(data.PostcardMailing);
        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, "Postcard Mailing record added for " + subscriber.EmailAddress + " (" + subscriber.NameFL + ")");
    }

    /// <summary>
    /// Writes a partner link for the subscriber key using InsertAsync with whatever partnerK the
    /// request held, which may be null. This method doesn't check for an existing record.
    /// </summary>
    private async Task InsertSubscriberPartnerRecord(int subscriberK, string? partnerK)
    {
        var record = new EmailListSubscriberPartnerModel
        {
            EmailListSubscriberK = subscriberK,
            PartnerK = partnerK
        };
        await _subscriberRepository.InsertAsync(record);
    }

    /// <summary>
    /// Upserts a "SignUp" visit contact for the request's visit, using the subscriber's email and
    /// the request's reference and partner, with sync status 1. A null subscriber is skipped.
    /// </summary>
    private async Task UpsertVisitContact(IEmailListSubscriberModel? subscriber, IPostSubscribeData data)
    {
        if (subscriber == null)
        {
            return;
        }

        var contact = new VisitContactModel
        {
            VisitK = data.VisitK,
            ContactType = "SignUp",
            Email = subscriber.EmailAddress,
            Reference = data.Reference,
            PartnerK = data.PartnerK,
            CrmSyncStatusK = 1
        };
        await _visitContactRepository.UpsertAsync(contact);
        // Logs the contact's email and visit key after the upsert completes.
        await Log.EventAsync(0, 0, Event.SIGNUP_FORM_TASK_COMPLETED, $"Visit Contact record added : {contact.Email} ({contact.VisitK})");
    }
}
